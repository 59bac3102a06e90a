using System.Globalization;
using System.Text;
using Garretor.Comms.Contracts;
using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations;

/// <summary>
/// Writes <see cref="BCDDateTime"/> as BCD digits, four a word: yyyy MMdd HHmm ss00. A null value
/// writes four zero words.
/// </summary>
public class BCDDateTimeSerializer(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<BCDDateTimeSerializer> logger)
    : SerializerBase<BCDDateTime, short, ShortMemoryStream, ShortBitMemoryStream>(encoding, paddingChar, dateTimeFormat, logger)
{
    /// <inheritdoc/>
    protected override void Serialize(ShortMemoryStream tagStream, BCDDateTime contract)
        => tagStream.WriteBcd(contract.Value?.ToString("yyyyMMddHHmmss00", CultureInfo.InvariantCulture) ?? new string('0', 16));
}
