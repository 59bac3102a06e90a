using System;

namespace Garretor.Comms.Serializations.Generic;

/// <summary>
/// A <see langword="long"/> in four words, low word first.
/// </summary>
public class Int64Attribute() : ShortItemByEleAttribute(4)
{
    /// <inheritdoc/>
    public override void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        => tagStream.WriteBytes(BitConverter.GetBytes((long)itemValue), DataSize);

    /// <inheritdoc/>
    protected override object Read(IGenericSerializer genericSerializer, ShortMemoryStream srcStream, Type contractType)
        => srcStream.ReadInt64();
}
