using System;

namespace Garretor.Comms.Serializations.Generic;

/// <summary>
/// Text in <paramref name="eleCount"/> words, two characters a word, in the serializer's
/// <see cref="IGenericSerializer.Encoding"/>; padded with its
/// <see cref="IGenericSerializer.PaddingChar"/>, which is trimmed off again on reading.
/// </summary>
public class StringAttribute(int eleCount) : ShortItemByEleAttribute(eleCount)
{
    /// <inheritdoc/>
    public override void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        => tagStream.WriteString(((string)itemValue).PadRight(DataSize * 2, genericSerializer.PaddingChar), DataSize, genericSerializer.Encoding);

    /// <inheritdoc/>
    protected override object Read(IGenericSerializer genericSerializer, ShortMemoryStream srcStream)
        => srcStream.ReadString(DataSize, genericSerializer.Encoding).TrimEnd(genericSerializer.PaddingChar, '\0');
}
