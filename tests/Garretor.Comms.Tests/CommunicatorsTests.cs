/*
 * Checks RegisterAddress conversions and its bit limit, and checks that address packets throw with
 * the offending parameter named when they get unset addresses or empty lists. It also checks how
 * index steps wrap and skip zero, and that Config has its defaults. Each test only constructs
 * objects and asserts on them.
 */
using System;
using System.Text;
using Garretor.Comms.Communicators;
using Garretor.Comms.Communicators.Addresses;
using Garretor.Comms.Communicators.IIndexProcessors;
using Garretor.Comms.Communicators.IncrementHandles;
using Garretor.Comms.Serializations;
using Xunit;

namespace Garretor.Comms.Tests;

public class CommunicatorsTests
{
    [Fact]
    public void RegisterAddress_converts_both_ways_and_refuses_a_bit_above_15()
    {
        // The float's whole part is the word address and its fraction is read as the bit number,
        // so 10.11f gives word 10, bit 11.
        RegisterAddress address = 10.11f;
        Assert.Equal((10, 11), (address.Address, address.BitLocation));
        Assert.Equal(10.11f, (float)address);
        Assert.Equal(10, (int)address);
        // Bit 16 is outside a word's bits 0 to 15.
        Assert.Throws<ArgumentOutOfRangeException>(() => new RegisterAddress(10.16f));
    }

    [Fact]
    public void Address_packets_refuse_unset_addresses_and_empty_lists()
    {
        // A default Address<int> counts as unset for every packet below.
        var unset = new Address<int>();
        Assert.Contains("eventBit", Assert.Throws<Exception>(() => new ActionAddressPacket<int>(unset, unset, unset)).Message);
        Assert.Contains("eventAck", Assert.Throws<Exception>(() => new FunctionWithoutInputAddressPacket<int>(1, unset, 3)).Message);
        Assert.Contains("dataInput", Assert.Throws<Exception>(() => new DirectAddressPacket<int>(unset)).Message);
        Assert.Contains("index", Assert.Throws<Exception>(() => new IndexAddressPacket<int>(unset, 2)).Message);
        Assert.Contains("dataReturn", Assert.Throws<Exception>(() => new FunctionAddressPacket<int>(1, 2, unset, unset)).Message);
        // An empty list is refused just like an unset address.
        Assert.Contains("dataInputs", Assert.Throws<Exception>(() => new ActionAddressPacketMultiple<int>(1, 2, [])).Message);
        // With null inputs passed, the message still names dataReturns, the empty list.
        Assert.Contains("dataReturns", Assert.Throws<Exception>(() => new FunctionAddressPacketMultiple<int>(1, 2, null, [])).Message);
        Assert.Contains("dataReturns", Assert.Throws<Exception>(() => new FunctionWithoutInputAddressPacketMultiple<int>(1, 2, null)).Message);
        // With inputs [3] and returns [4, 5], both returns are kept.
        Assert.Equal(2, new FunctionAddressPacketMultiple<int>(1, 2, [3], [4, 5]).DataReturns.Length);
    }

    [Fact]
    public void Index_steps_wrap_and_skip_zero_unless_it_is_included()
    {
        // From -1 the next step is 0, which is skipped when zero is excluded, giving 1. With zero
        // included, the step gives 0.
        Assert.Equal(1, new ShortIndexProcessor(false).Increment(-1));
        Assert.Equal(0, new ShortIndexProcessor(true).Increment(-1));
        // short.MaxValue wraps to short.MinValue instead of overflowing, both for the index
        // processor and for the increment handle.
        Assert.Equal(short.MinValue, new ShortIndexProcessor(false).Increment(short.MaxValue));
        Assert.Equal(short.MinValue, new ShortIncrementHandle().Increment(short.MaxValue));
    }

    [Fact]
    public void Config_has_its_defaults()
    {
        var config = new Config<RegisterAddress>();
        // The defaults are ASCII text, space padding, BCD date-times, format yyyyMMddHHmmss,
        // refresh cycle 10 and indexes that exclude zero.
        Assert.Equal((Encoding.ASCII, ' ', DateTimeSerializeType.BCD, "yyyyMMddHHmmss", 10, false),
            (config.Encoding, config.PaddingChar, config.DateTimeSerializeType, config.DateTimeFormat, config.RefreshCycle, config.IndexIncludeZero));
        var timing = config.TimingSetting;
        // Pins the six timing defaults; TimoutEventAckOn is spelled as the property is.
        Assert.Equal((200, 4000, 4000, 500, 4000, 200),
            (timing.TimeSpanSync, timing.TimoutEventAckOn, timing.TimoutEventBitOff, timing.TimeSpanCD, timing.IndexInterval, timing.TimeSpanSyncLinkSignal));
        Assert.NotNull(config.HeartbeatConfig);
        // A new config scans no event-bit addresses for logging and reports every remote status:
        // direct, index and handshake ignoring are all off.
        Assert.Empty(config.ScanEventBitsLog.Addresses);
        Assert.False(config.IgnoreRemoteStatus.EnableDirectReport || config.IgnoreRemoteStatus.EnableIndexReport || config.IgnoreRemoteStatus.EnableHandshakeReport);
    }
}
