using System;

namespace Garretor.Comms.Serializations.Generic;

/// <summary>
/// A bool in one bit of a word shared with the neighbouring bit fields.
/// </summary>
public class BooleanInBitAttribute(int offset) : ItemByBitAttribute(offset, 1), ISerializerItemByBit<short, ShortBitMemoryStream>
{
    /// <inheritdoc/>
    public void Serializer(object itemValue, ShortBitMemoryStream tagBitMemoryStream, Type contractType, string propertyName)
        => tagBitMemoryStream.WriteBit((bool)itemValue);

    /// <inheritdoc/>
    public object Deserializer(ShortBitMemoryStream srcBitMemoryStream, Type contractType, Type propertyType, string propertyName)
        => srcBitMemoryStream.ReadBit();
}
