using System;

namespace Garretor.Comms.Serializations.Generic;

/// <summary>
/// A <see langword="ushort"/> in one word.
/// </summary>
public class UInt16Attribute() : ShortItemByEleAttribute(1)
{
    /// <inheritdoc/>
    public override void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        => tagStream.WriteBytes(BitConverter.GetBytes((ushort)itemValue), DataSize);

    /// <inheritdoc/>
    protected override object Read(IGenericSerializer genericSerializer, ShortMemoryStream srcStream, Type contractType)
        => srcStream.ReadUInt16();
}
