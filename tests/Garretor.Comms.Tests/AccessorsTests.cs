/*
 * Checks that an accessor built on AreaAccessorBase refuses a null recorder and passes each write
 * record to its recorder. It also checks that an access record's JSON carries its access type by
 * name and reads back. ListRecorder keeps the saved records in memory. WordAccessor's Reset
 * records a write of count zeroed words and reports success.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Garretor.Comms.Accessors;
using Garretor.Recorders;
using Xunit;

namespace Garretor.Comms.Tests;

public class ListRecorder : IRecorder
{
    public List<object> Records { get; } = [];

    public Task SaveRecordAsync<TRecord>(TRecord record, CancellationToken cancellationToken = default)
    {
        // Records are kept in call order, so Assert.Single sees exactly the one record a Reset
        // saved.
        Records.Add(record);
        return Task.CompletedTask;
    }
}

public class WordAccessor(IRecorder recorder) : AreaAccessorBase<int, short>(recorder)
{
    /// <summary>
    /// The empty accessors drop any handler, so these events never reach a subscriber.
    /// </summary>
    public override event EventHandler<Exception> Error { add { } remove { } }
    public override event EventHandler Resume { add { } remove { } }

    /// <summary>
    /// The synchronous form waits on the asynchronous one, so both record in the same way.
    /// </summary>
    public override ExecuteResult Reset(int address, int count, short value, bool ifWriteAccessRecord = true)
        => ResetAsync(address, count, value, ifWriteAccessRecord).Result;

    public override async Task<ExecuteResult> ResetAsync(int address, int count, short value, bool ifWriteAccessRecord = true)
    {
        // The record's data is count zeroed words, not value, which is why the test checks only
        // its length.
        if (ifWriteAccessRecord) await RecordAsync(new AccessorRecord<int, short[]>(address, AccessorType.Write, new short[count]));
        return new ExecuteResult(ExecuteCode.Succeed);
    }
}

public class AccessorsTests
{
    [Fact]
    public void Area_accessor_refuses_a_missing_recorder_and_saves_each_record()
    {
        // WordAccessor does no check of its own, so the ArgumentNullException comes from the base
        // constructor.
        Assert.Throws<ArgumentNullException>(() => new WordAccessor(null));

        var recorder = new ListRecorder();
        var accessor = new WordAccessor(recorder);
        Assert.Equal(ExecuteCode.Succeed, accessor.Reset(100, 2, 0).Code);
        var record = Assert.IsType<AccessorRecord<int, short[]>>(Assert.Single(recorder.Records));
        Assert.Equal((100, AccessorType.Write, 2), (record.Address, record.AccessorType, record.Data.Length));
    }

    [Fact]
    public void Record_json_names_the_access_type()
    {
        var json = JsonSerializer.Serialize(new AccessorRecord<int, short>(10, AccessorType.Write, 5));
        // The enum must be written as its name, "Write", rather than as a number.
        Assert.Contains("\"AccessorType\":\"Write\"", json);
        Assert.Equal(AccessorType.Write, JsonSerializer.Deserialize<AccessorRecord<int, short>>(json).AccessorType);
    }
}
