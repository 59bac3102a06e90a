using System;

namespace Garretor.Comms.Serializations.Generic;

/// <summary>
/// Base of the field attributes bound to words: the words of a field are read back through a
/// <see cref="ShortMemoryStream"/>.
/// </summary>
public abstract class ShortItemByEleAttribute(int eleCount) : ItemByEleAttribute(eleCount), ISerializerItemInEle<short, ShortMemoryStream, ShortBitMemoryStream>
{
    /// <summary>
    /// Writes the field's own words at the stream's position.
    /// </summary>
    public abstract void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName);

    /// <summary>
    /// Reads the field's value from its <see cref="ItemByEleAttribute.DataSize"/> words.
    /// </summary>
    public object Deserializer(IGenericSerializer genericSerializer, short[] data, Type contractType, Type propertyType)
    {
        var srcStream = new ShortMemoryStream();
        srcStream.Init(data);
        return Read(genericSerializer, srcStream, contractType);
    }

    /// <summary>
    /// Reads the value from the field's words; <paramref name="contractType"/> is the contract that holds the field.
    /// </summary>
    protected abstract object Read(IGenericSerializer genericSerializer, ShortMemoryStream srcStream, Type contractType);
}
