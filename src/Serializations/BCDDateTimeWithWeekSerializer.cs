using System.Globalization;
using System.Text;
using Garretor.Comms.Contracts;
using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations;

/// <summary>
/// Writes <see cref="BCDDateTimeWithWeek"/> as BCD digits, four a word: yyMM ddHH mmss, then the
/// day of the week (0 = Sunday) in a fourth word. A null value writes four zero words.
/// </summary>
public class BCDDateTimeWithWeekSerializer(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<BCDDateTimeWithWeekSerializer> logger)
    : SerializerBase<BCDDateTimeWithWeek, short, ShortMemoryStream, ShortBitMemoryStream>(encoding, paddingChar, dateTimeFormat, logger)
{
    /// <inheritdoc/>
    protected override void Serialize(ShortMemoryStream tagStream, BCDDateTimeWithWeek contract)
        => tagStream.WriteBcd(contract.Value?.ToString($"yyMMddHHmmss000{(int)contract.Value.Value.DayOfWeek}", CultureInfo.InvariantCulture) ?? new string('0', 16));
}
