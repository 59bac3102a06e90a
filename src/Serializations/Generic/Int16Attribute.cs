using System;

namespace Garretor.Comms.Serializations.Generic;

/// <summary>
/// A <see langword="short"/> in one word.
/// </summary>
public class Int16Attribute() : ShortItemByEleAttribute(1)
{
    /// <inheritdoc/>
    public override void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        => tagStream.WriteBytes(BitConverter.GetBytes((short)itemValue), DataSize);

    /// <inheritdoc/>
    protected override object Read(IGenericSerializer genericSerializer, ShortMemoryStream srcStream, Type contractType)
        => BitConverter.ToInt16(srcStream.ReadBytes(DataSize));
}
