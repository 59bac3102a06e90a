using System.Globalization;
using System.Text;
using Garretor.Comms.Contracts;
using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations;

/// <summary>
/// Writes <see cref="StringDateTime"/> as text in the given date-time format, two characters a
/// word. A null value writes as many zero words.
/// </summary>
public class StringDateTimeSerializer(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<StringDateTimeSerializer> logger)
    : SerializerBase<StringDateTime, short, ShortMemoryStream, ShortBitMemoryStream>(encoding, paddingChar, dateTimeFormat, logger)
{
    /// <inheritdoc/>
    protected override void Serialize(ShortMemoryStream tagStream, StringDateTime contract)
    {
        var text = (contract.Value ?? default).ToString(DateTimeFormat, CultureInfo.InvariantCulture);
        var count = (Encoding.GetByteCount(text) + 1) / 2;
        tagStream.WriteString(contract.Value == null ? string.Empty : text, count, Encoding);
    }
}
