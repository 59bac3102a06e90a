using System;
using System.Reflection;

namespace Garretor.Comms.Serializations.Generic;

/// <summary>
/// Text in <paramref name="eleCount"/> words, two characters a word, in the serializer's
/// <see cref="IGenericSerializer.Encoding"/>; padded with the contract's
/// <see cref="ContractInfoAttribute.PaddingChar"/> where it sets one, else the serializer's
/// <see cref="IGenericSerializer.PaddingChar"/>, which is trimmed off again on reading.
/// </summary>
public class StringAttribute(int eleCount) : ShortItemByEleAttribute(eleCount)
{
    /// <inheritdoc/>
    public override void Serializer(IGenericSerializer genericSerializer, object itemValue, ShortMemoryStream tagStream, Type contractType, string propertyName)
        => tagStream.WriteString(((string)itemValue).PadRight(DataSize * 2, PaddingChar(genericSerializer, contractType)), DataSize, genericSerializer.Encoding);

    /// <inheritdoc/>
    protected override object Read(IGenericSerializer genericSerializer, ShortMemoryStream srcStream, Type contractType)
        => srcStream.ReadString(DataSize, genericSerializer.Encoding).TrimEnd(PaddingChar(genericSerializer, contractType), '\0');

    /// <summary>
    /// The contract's own <see cref="ContractInfoAttribute.PaddingChar"/> where it sets one, else the serializer's.
    /// </summary>
    protected static char PaddingChar(IGenericSerializer genericSerializer, Type contractType)
        => contractType.GetCustomAttribute<ContractInfoAttribute>(true)?.PaddingChar is char paddingChar and not '\0' ? paddingChar : genericSerializer.PaddingChar;

    /// <summary>
    /// The contract's own <see cref="ContractInfoAttribute.DateTimeFormat"/> where it sets one, else the serializer's.
    /// </summary>
    protected static string DateTimeFormat(IGenericSerializer genericSerializer, Type contractType)
        => contractType.GetCustomAttribute<ContractInfoAttribute>(true)?.DateTimeFormat ?? genericSerializer.DateTimeFormat;
}
