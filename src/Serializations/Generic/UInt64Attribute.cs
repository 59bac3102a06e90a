using System;

namespace Garretor.Comms.Serializations.Generic;

/// <summary>
/// A <see langword="ulong"/> in four words, low word first.
/// </summary>
public class UInt64Attribute() : ShortItemByEleAttribute(4)
{
    /// <inheritdoc/>
    public override void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        => tagStream.WriteBytes(BitConverter.GetBytes((ulong)itemValue), DataSize);

    /// <inheritdoc/>
    protected override object Read(IGenericSerializer genericSerializer, ShortMemoryStream srcStream, Type contractType)
        => BitConverter.ToUInt64(srcStream.ReadBytes(DataSize));
}
