/*
 * Builds a word serializer factory from a default config, round-trips a MachineStatus through
 * 16-bit words, then serializes the current time and prints every word as four hex digits. The
 * generic serializer and the factory get the same encoding, padding character and date-time format
 * from the config. The factory hands out a serializer or a deserializer per contract type, and the
 * deserializer comes with the contract's length in words.
 */
using System;
using System.Linq;
using Garretor.Comms;
using Garretor.Comms.Communicators;
using Garretor.Comms.Contracts;
using Garretor.Comms.Serializations;
using Garretor.Comms.Serializations.Generic;
using Garretor.Logging;

var config = new Config<RegisterAddress>();
var logger = LoggerFactory.Instance;
var generic = new DefaultGenericSerializer<short, ShortMemoryStream, ShortBitMemoryStream>(
    config.Encoding, config.PaddingChar, config.DateTimeFormat,
    logger.CreateLogger<DefaultGenericSerializer<short, ShortMemoryStream, ShortBitMemoryStream>>());
var factory = new DefaultSerializationFactory<short>(generic, config.Encoding, config.PaddingChar, config.DateTimeFormat,
    logger.CreateLogger<DefaultSerializationFactory<short>>());

var status = new MachineStatus { Running = true, Alarm = false, Count = 1234, Recipe = "R-07" };
// With the default ASCII encoding and space padding, Recipe is padded to six characters and packed
// two to a word, low byte first, so "R-" becomes 0x2D52.
factory.GetSerializer(typeof(MachineStatus)).TrySerialize(status, out var words);
Console.WriteLine($"words:  {Hex(words)}");

var (deserializer, length) = factory.GetDeserializer(typeof(MachineStatus));
deserializer.TryDeserialize(words, typeof(MachineStatus), out var read);
var back = (MachineStatus)read;
Console.WriteLine($"read ({length} words): Running={back.Running} Alarm={back.Alarm} Count={back.Count} Recipe={back.Recipe}");

// The default config chooses BCD, so a default run writes a BCDDateTimeWithWeek as four BCD words,
// the last holding the day of the week.
DateTimeContractBase clock = config.DateTimeSerializeType == DateTimeSerializeType.BCD ? new BCDDateTimeWithWeek() : new StringDateTime();
clock.Value = DateTime.Now;
factory.GetSerializer(clock.GetType()).TrySerialize(clock, out var clockWords);
Console.WriteLine($"clock {clock.Value:yyyy-MM-dd HH:mm:ss} as {clock.GetType().Name}: {Hex(clockWords)}");

// "X4" prints a short as its 16-bit pattern, so -1 appears as FFFF.
static string Hex(short[] words) => string.Join(" ", words.Select(w => w.ToString("X4")));

/// <summary>
/// A machine's status block: two bits in the first word, a count, then six characters.
/// </summary>
[ContractInfo(5)]
public class MachineStatus
{
    /// <summary>
    /// The two flags share the first word: Running is bit 0, the least significant, and Alarm is
    /// bit 1.
    /// </summary>
    [BooleanInBit(0)] public bool Running { get; set; }
    [BooleanInBit(1, IsLastItem = true)] public bool Alarm { get; set; }
    [Int16] public short Count { get; set; }
    [String(3)] public string Recipe { get; set; }
}
