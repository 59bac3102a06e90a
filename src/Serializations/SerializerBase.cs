/*
 * Base for contract-specific serializers: each call creates a fresh stream, lets the derived
 * Serialize write the contract into it, and returns the stream contents as an element array.
 * Encoding, padding and date format come from the constructor, which the factory calls by
 * reflection with its arguments in this order. Any exception, including a wrong contract type, is
 * logged and turned into a false result.
 */
using System;
using System.Text;
using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations;

public abstract class SerializerBase<TContract, TEle, TMemoryStream, TBitMemoryStream> : ISerializer<TEle, TContract>, ISerializer<TEle>
    where TMemoryStream : MemoryStream<TEle, TBitMemoryStream>, new()
    where TBitMemoryStream : IBitMemoryStream<TEle>, new()
{
    protected readonly Encoding Encoding;
    protected readonly char PaddingChar;
    protected readonly string DateTimeFormat;
    protected readonly ILogger Logger;

    public SerializerBase(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<SerializerBase<TContract, TEle, TMemoryStream, TBitMemoryStream>> logger)
    {
        Check.NotNull(encoding, nameof(encoding));
        Check.NotNullOrWhiteSpace(dateTimeFormat, nameof(dateTimeFormat));
        Check.NotNull(logger, nameof(logger));
        Encoding = encoding;
        PaddingChar = paddingChar;
        DateTimeFormat = dateTimeFormat;
        Logger = logger;
    }

    protected abstract void Serialize(TMemoryStream tagStream, TContract contract);

    public bool TrySerialize(object contract, out TEle[]? data)
    {
        try
        {
            var tagStream = new TMemoryStream();
            // The cast throws when the object is not TContract; that error is logged and false returned.
            Serialize(tagStream, (TContract)contract);
            data = tagStream.ToArray();
            return true;
        }
        catch (Exception ex)
        {
            // The original exception stays as the inner exception, and data is null on failure.
            Logger.LogError(new Exception("序列化异常", ex), nameof(TrySerialize));
            data = default;
            return false;
        }
    }
}
