/*
 * Writes contracts, which are classes marked with ContractInfo and per-property attributes, to
 * short arrays and reads them back. This is done either by the generic serializer or through a
 * factory that picks a registered, discovered or generic serializer. The expected arrays fix the
 * layout: numbers wider than a word go low word first, two characters share a word with the first
 * in the low byte, and flags pack into bits of shared words. Clock contracts and a hand-written
 * deserializer cover the rest of what the factory hands out.
 */
using System;
using System.Text;
using Garretor.Comms.Contracts;
using Garretor.Comms.Serializations;
using Garretor.Comms.Serializations.Generic;
using Garretor.Logging;
using Microsoft.Extensions.Logging;
using Xunit;

namespace Garretor.Comms.Tests;

/// <summary>
/// This declares two words though X fills only one, so the second is written as 0, as in the final
/// 5, 0 of Sample's expected words.
/// </summary>
[ContractInfo(2)]
public class Inner
{
    [Int16] public short X { get; set; }
}

/// <summary>
/// The 37 words are the sum of the members' room: 1 for Run and Fault, 2 for Flags, 16 for A to G,
/// 3 + 2 for the strings, 7 for Time, 2 for Numbers, 2 for H and 2 for Inner.
/// </summary>
[ContractInfo(37)]
public class Sample
{
    [BooleanInBit(0)] public bool Run { get; set; }
    [BooleanInBit(3, IsLastItem = true)] public bool Fault { get; set; }
    /// <summary>
    /// Twenty flags take two words, bits 0 to 15 and then bits 0 to 3 of the next, so setting every
    /// even index gives 0x5555 then 5.
    /// </summary>
    [BooleanInBit(0, IsLastItem = true), Array(20)] public bool[] Flags { get; set; }
    [Int16] public short A { get; set; }
    [UInt16] public ushort B { get; set; }
    [Int32] public int C { get; set; }
    [UInt32] public uint D { get; set; }
    [Single] public float E { get; set; }
    [Int64] public long F { get; set; }
    [UInt64] public ulong G { get; set; }
    [String(3)] public string Name { get; set; }
    [String(2)] public string Note { get; set; }
    [DateTime(7)] public DateTime Time { get; set; }
    [Int16, Array(2)] public short[] Numbers { get; set; }
    /// <summary>
    /// The spare word after H is written as 0, giving 9, 0.
    /// </summary>
    [UInt16(SpareSize = 1)] public ushort H { get; set; }
    [Class(2)] public Inner Inner { get; set; }
}

[ContractInfo(3)]
public class Bits
{
    /// <summary>
    /// High alone yields 0x8000 (short.MinValue); Low and Next then share the next word as 1 | 2 =
    /// 3, so Tail lands in the third word.
    /// </summary>
    [BooleanInBit(15)] public bool High { get; set; }
    [BooleanInBit(0)] public bool Low { get; set; }
    [BooleanInBit(1, IsLastItem = true)] public bool Next { get; set; }
    [Int16] public short Tail { get; set; }
}

[ContractInfo(3)]
public class Text
{
    [String(3)] public string Name { get; set; }
}

/// <summary>
/// Both settings override the serializer's: Code "A" becomes 0x2A41, and Day is written as six
/// digits in three words.
/// </summary>
[ContractInfo(4, PaddingChar = '*', DateTimeFormat = "yyMMdd")]
public class OwnFormat
{
    [String(1)] public string Code { get; set; }
    [DateTime(3)] public DateTime Day { get; set; }
}

public class NoInfo
{
    [Int16] public short X { get; set; }
}

public class Reading
{
    public int Value { get; set; }
}

/// <summary>
/// A hand-written deserializer, found by the factory's scan.
/// </summary>
public class ReadingDeserializer(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<ReadingDeserializer> logger)
    : DeserializerBase<Reading, short, ShortMemoryStream, ShortBitMemoryStream>(encoding, paddingChar, dateTimeFormat, logger)
{
    /// <summary>
    /// The factory reports this value as the contract length, so 2 is returned alongside this
    /// deserializer by GetDeserializer.
    /// </summary>
    public override int Length => 2;

    /// <summary>
    /// ReadInt32 takes two words low word first, so 0x1170, 1 becomes 0x00011170 = 70000.
    /// </summary>
    protected override void Deserialize(ShortMemoryStream srcStream, ref Reading contract)
        => contract.Value = srcStream.ReadInt32();
}

public class SerializationTests
{
    /// <summary>
    /// Formatted as yyyyMMddHHmmss, When gives the fourteen digits expected in Sample's Time words
    /// and from the string clock.
    /// </summary>
    static readonly DateTime When = new(2026, 12, 14, 17, 51, 30);

    static DefaultGenericSerializer<short, ShortMemoryStream, ShortBitMemoryStream> Generic() =>
        new(Encoding.ASCII, ' ', "yyyyMMddHHmmss", LoggerFactory.Instance.CreateLogger<DefaultGenericSerializer<short, ShortMemoryStream, ShortBitMemoryStream>>());

    static DefaultSerializationFactory<short> Factory(IGenericSerializer generic = null) =>
        new(generic ?? Generic(), Encoding.ASCII, ' ', "yyyyMMddHHmmss", LoggerFactory.Instance.CreateLogger<DefaultSerializationFactory<short>>());

    [Fact]
    public void Contract_round_trips_through_the_factory_to_the_words_worked_out_by_hand()
    {
        var factory = Factory();
        var sample = new Sample
        {
            Run = true, Fault = true, Flags = new bool[20], A = -2, B = 65535, C = 0x12345678, D = 0xFFFF0001,
            E = 1.5f, F = -1, G = 0x0001000200030004, Name = "AB", Time = When, Numbers = [7, 8], H = 9,
            Inner = new Inner { X = 5 },
        };
        for (int i = 0; i < 20; i += 2) sample.Flags[i] = true;

        Assert.True(factory.GetSerializer(typeof(Sample)).TrySerialize(sample, out var words));

        // Name "AB" fills 0x4241 plus two space words 0x2020, the null Note writes 0, 0, and each
        // digit pair of Time keeps its first digit in the low byte, so "20" becomes 0x3032.
        short[] expected =
        [
            9, 0x5555, 5, -2, -1, 0x5678, 0x1234, 1, -1, 0, 0x3FC0, -1, -1, -1, -1, 4, 3, 2, 1,
            0x4241, 0x2020, 0x2020, 0, 0, 0x3032, 0x3632, 0x3231, 0x3431, 0x3731, 0x3135, 0x3033,
            7, 8, 9, 0, 5, 0,
        ];
        Assert.Equal(expected, words);

        var (deserializer, length) = factory.GetDeserializer(typeof(Sample));
        Assert.Equal(37, length);
        Assert.True(deserializer.TryDeserialize(words, typeof(Sample), out var obj));
        var back = (Sample)obj;
        Assert.Equal(sample.Flags, back.Flags);
        Assert.Equal((true, true, "AB", "", When), (back.Run, back.Fault, back.Name, back.Note, back.Time));
        Assert.Equal((sample.A, sample.B, sample.C, sample.D, sample.E, sample.F, sample.G, sample.H),
            (back.A, back.B, back.C, back.D, back.E, back.F, back.G, back.H));
        Assert.Equal(sample.Numbers, back.Numbers);
        Assert.Equal(5, back.Inner.X);

        sample.Flags = [true]; // arrays shorter than declared still take their declared room
        sample.Numbers = [7];
        Assert.True(factory.GetSerializer(typeof(Sample)).TrySerialize(sample, out var shorter));
        Assert.True(deserializer.TryDeserialize(shorter, typeof(Sample), out obj));
        // The missing second number reads back as 0, and H and Inner still sit at their usual
        // offsets within the 37 words.
        Assert.Equal([7, 0], ((Sample)obj).Numbers);
        Assert.Equal((37, (ushort)9, 5), (shorter.Length, ((Sample)obj).H, ((Sample)obj).Inner.X));
    }

    [Fact]
    public void Bits_share_a_word_until_it_is_full_or_the_last_item_closes_it()
    {
        var generic = Generic();
        Assert.True(generic.TrySerialize(new Bits { High = true, Low = true, Next = true, Tail = 4 }, out var words));
        Assert.Equal([short.MinValue, 3, 4], words);

        Assert.True(generic.TryDeserialize<Bits>(words, out var back));
        Assert.Equal((true, true, true, (short)4), (back.High, back.Low, back.Next, back.Tail));
    }

    [Fact]
    public void Strings_lose_padding_and_zeros_on_reading()
    {
        var generic = Generic(); // a contract's own padding and format win over the serializer's
        Assert.True(generic.TrySerialize(new OwnFormat { Code = "A", Day = new(2031, 7, 9) }, out var own));
        Assert.Equal([0x2A41, 0x3133, 0x3730, 0x3930], own);
        Assert.True(generic.TryDeserialize<OwnFormat>(own, out var ownBack));
        Assert.Equal(("A", new DateTime(2031, 7, 9)), (ownBack.Code, ownBack.Day));

        generic.PaddingChar = '*';
        Assert.True(generic.TrySerialize(new Text { Name = "A" }, out var words));
        // "A" plus five '*' padding characters fill the three words as 0x2A41, 0x2A2A, 0x2A2A.
        Assert.Equal([0x2A41, 0x2A2A, 0x2A2A], words);

        Assert.True(generic.TryDeserialize<Text>([0x2A41, 0x2A, 0], out var back)); // padding, then zeros
        Assert.Equal("A", back.Name);
    }

    [Fact]
    public void Generic_serializer_refuses_short_buffers_and_contracts_without_info()
    {
        var generic = Generic();
        // An empty buffer cannot hold Bits' three words, and reading it throws instead of
        // returning false.
        Assert.Throws<Exception>(() => generic.TryDeserialize<Bits>([], out _));
        Assert.Throws<Exception>(() => generic.TrySerialize(new NoInfo(), out _));
        Assert.Throws<Exception>(() => generic.GetContractLength(typeof(NoInfo)));
    }

    [Fact]
    public void Factory_falls_back_to_the_generic_serializer_unless_one_is_registered()
    {
        var generic = Generic();
        var factory = Factory(generic);
        Assert.False(factory.HasSerializer<Sample>());
        Assert.False(factory.HasDeserializer<Sample>());
        Assert.Same(generic, factory.GetSerializer(typeof(Sample)));
        // With nothing registered, the generic serializer is used and the length matches Sample's
        // declared 37.
        Assert.Equal((generic, 37), factory.GetDeserializer(typeof(Sample)));

        var own = Generic();
        var ownReader = new ReadingDeserializer(Encoding.ASCII, ' ', "yyyy", LoggerFactory.Instance.CreateLogger<ReadingDeserializer>());
        ((ISerializationFactoryInternal<short>)factory).AddSerializer<Sample>(own);
        ((ISerializationFactoryInternal<short>)factory).AddDeserializer<Sample>(ownReader);
        Assert.Same(own, factory.GetSerializer(typeof(Sample)));
        // Registered instances take precedence, and the length becomes ReadingDeserializer's
        // Length of 2.
        Assert.Equal((ownReader, 2), factory.GetDeserializer(typeof(Sample)));
    }

    [Fact]
    public void Factory_finds_a_hand_written_deserializer_with_its_length()
    {
        var factory = Factory();
        Assert.True(factory.HasDeserializer<Reading>());
        var (deserializer, length) = factory.GetDeserializer(typeof(Reading));
        Assert.IsType<ReadingDeserializer>(deserializer);
        Assert.Equal(2, length);
        Assert.True(deserializer.TryDeserialize([0x1170, 1], typeof(Reading), out var reading));
        Assert.Equal(70000, ((Reading)reading).Value);
        Assert.False(deserializer.TryDeserialize(null, typeof(Reading), out _)); // no data
    }

    /// <summary>
    /// BCDDateTime stores digit pairs as BCD in the order year, month-day, hour-minute and seconds
    /// followed by 00. BCDDateTimeWithWeek drops the century, shifts the pairs and ends with 1,
    /// which equals (int)When.DayOfWeek.
    /// </summary>
    public static TheoryData<DateTimeContractBase, short[]> Clocks => new()
    {
        { new BCDDateTime(), [0x2026, 0x1214, 0x1751, 0x3000] },
        { new BCDDateTimeWithWeek(), [0x2612, 0x1417, 0x5130, 1] },
        { new StringDateTime(), [0x3032, 0x3632, 0x3231, 0x3431, 0x3731, 0x3135, 0x3033] },
    };

    [Theory, MemberData(nameof(Clocks))]
    public void Factory_hands_out_the_clock_serializers(DateTimeContractBase clock, short[] expected)
    {
        var factory = Factory();
        Assert.True(factory.HasSerializer<BCDDateTime>());
        var serializer = factory.GetSerializer(clock.GetType());

        Assert.True(serializer.TrySerialize(clock, out var unset));
        // A clock whose Value was never set still writes its full length, all zero.
        Assert.Equal(new short[expected.Length], unset);

        clock.Value = When;
        Assert.True(serializer.TrySerialize(clock, out var words));
        Assert.Equal(expected, words);
        // An object of the wrong type gives false instead of an exception.
        Assert.False(serializer.TrySerialize("not a clock", out _));
    }
}
