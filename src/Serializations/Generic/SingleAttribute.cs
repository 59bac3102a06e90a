using System;

namespace Garretor.Comms.Serializations.Generic;

/// <summary>
/// A <see langword="float"/> in two words, low word first.
/// </summary>
public class SingleAttribute() : ShortItemByEleAttribute(2)
{
    /// <inheritdoc/>
    public override void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        => tagStream.WriteBytes(BitConverter.GetBytes((float)itemValue), DataSize);

    /// <inheritdoc/>
    protected override object Read(IGenericSerializer genericSerializer, ShortMemoryStream srcStream, Type contractType)
        => srcStream.ReadSingle();
}
