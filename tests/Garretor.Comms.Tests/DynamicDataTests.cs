/*
 * Checks DynamicData, a block whose members are named defines with a type and count that are read
 * from a ShortMemoryStream and then reached through dynamic. One test reads one member of each
 * supported type; the other covers copying, equality and merging defines.
 */
using System.Linq;
using Garretor.Comms.Contracts;
using Xunit;

namespace Garretor.Comms.Tests;

public class DynamicDataTests
{
    [Fact]
    public void Reads_a_block_of_several_types_into_dynamic_members()
    {
        var data = new DynamicData("Report");
        foreach (var (name, type, count) in new[]
        {
            ("Name", "string", 2), ("S", "short", 1), ("U", "ushort", 1), ("I", "int", 1), ("UI", "uint", 1),
            ("L", "long", 1), ("UL", "ulong", 1), ("F", "float", 1), ("B", "bool", 1),
        })
        {
            data.listBlockDefines.Add(new DynamicDatumDefine(name) { Type = type, Count = count });
        }
        var stream = new ShortMemoryStream();
        stream.Init([0x4241, 0x43, -5, -1, 0x1170, 1, 0, short.MinValue, 0, 0, 1, 0, 4, 3, 2, 1, 0, 0x3FC0, 2]);

        Assert.True(data.Deserialize(stream));
        dynamic block = data;
        Assert.Equal("ABC", (string)block.Name);
        Assert.Equal((short)-5, (short)block.S);
        Assert.Equal((ushort)65535, (ushort)block.U);
        Assert.Equal(70000, (int)block.I);
        Assert.Equal(0x80000000u, (uint)block.UI);
        Assert.Equal(1L << 32, (long)block.L);
        Assert.Equal(0x0001000200030004ul, (ulong)block.UL);
        Assert.Equal(1.5f, (float)block.F);
        Assert.True((bool)block.B);
        // BlockCount sums the defines' counts, 2 + 8 × 1 = 10, not the 19 words that were read.
        Assert.Equal(10, data.BlockCount);
    }

    [Fact]
    public void Copies_merge_defines_by_name_and_compare_values_as_text()
    {
        var source = new DynamicData("A");
        source.listBlockDefines.Add(new DynamicDatumDefine("x"));
        source.SetPropertyValue("x", (short)1);

        var copy = new DynamicData(source);
        copy.SetPropertyValue("x", 1);
        // The copy's int 1 equals the source's short 1 because the values are compared as text.
        Assert.True(copy.Equals(source));
        copy.SetPropertyValue("x", 2);
        Assert.False(copy.Equals(source));

        var other = new DynamicData();
        other.listBlockDefines.Add(new DynamicDatumDefine("x") { Type = "int" });
        other.listBlockDefines.Add(new DynamicDatumDefine("y") { Count = 3 });
        source.AddDefinesFrom(other);
        Assert.Equal(["x", "y"], source.listBlockDefines.Select(d => d.Name));
        // The existing x, whose type was never set, keeps ushort instead of taking other's int,
        // and only y is appended, so x's count of 1 plus y's 3 gives 4.
        Assert.Equal("ushort", source.listBlockDefines[0].Type);
        Assert.Equal(4, source.BlockCount);
    }
}
