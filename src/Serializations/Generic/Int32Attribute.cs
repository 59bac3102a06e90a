using System;

namespace Garretor.Comms.Serializations.Generic;

/// <summary>
/// An <see langword="int"/> in two words, low word first.
/// </summary>
public class Int32Attribute() : ShortItemByEleAttribute(2)
{
    /// <inheritdoc/>
    public override void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        => tagStream.WriteBytes(BitConverter.GetBytes((int)itemValue), DataSize);

    /// <inheritdoc/>
    protected override object Read(IGenericSerializer genericSerializer, ShortMemoryStream srcStream, Type contractType)
        => srcStream.ReadInt32();
}
