/*
 * Base for contract-specific deserializers: each call wraps the input buffer in a fresh stream,
 * creates an empty contract and lets the derived Deserialize fill it. The derived class also
 * reports a fixed Length, which the factory returns together with the deserializer. Failures in
 * any step are logged and reported as false instead of thrown.
 */
using System;
using System.Text;
using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations;

public abstract class DeserializerBase<TContract, TEle, TMemoryStream, TBitMemoryStream> : ISpecialDeserializer, IDeserializer<TEle, TContract>, IDeserializer<TEle>
    where TContract : new()
    where TMemoryStream : MemoryStream<TEle, TBitMemoryStream>, new()
    where TBitMemoryStream : IBitMemoryStream<TEle>, new()
{
    protected readonly Encoding Encoding;
    protected readonly char PaddingChar;
    protected readonly string DateTimeFormat;
    protected readonly ILogger Logger;

    public DeserializerBase(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<DeserializerBase<TContract, TEle, TMemoryStream, TBitMemoryStream>> logger)
    {
        Check.NotNull(encoding, nameof(encoding));
        Check.NotNullOrWhiteSpace(dateTimeFormat, nameof(dateTimeFormat));
        Check.NotNull(logger, nameof(logger));
        Encoding = encoding;
        PaddingChar = paddingChar;
        DateTimeFormat = dateTimeFormat;
        Logger = logger;
    }

    public abstract int Length { get; }

    protected abstract void Deserialize(TMemoryStream srcStream, ref TContract contract);


    public bool TryDeserialize(TEle[] buffer, Type contractType, out object? contract)
    {
        try
        {
            var srcStream = new TMemoryStream();
            srcStream.Init(buffer);
            // The new() constraint supplies an empty instance; passing it by ref lets an override
            // fill it or replace it entirely.
            TContract? contractObj = new TContract();
            Deserialize(srcStream, ref contractObj);
            contract = contractObj;
            return true;
        }
        catch (Exception ex)
        {
            // The original exception is kept as the inner exception, and contract is set to null
            // on failure.
            Logger.LogError(new Exception("反序列化异常", ex), nameof(TryDeserialize));
            contract = default;
            return false;
        }
    }
}
