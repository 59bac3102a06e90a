/*
 * Contracts for serializing and deserializing contracts into and out of arrays of TEle. The
 * non-generic interface exposes shared text settings and a per-type contract length. The generic
 * interface combines serializing and deserializing and adds a typed TryDeserialize. Both stream
 * types must have a parameterless constructor.
 */
using System;
using System.Text;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 基本数据类型的序列化与反序列化实现
    /// </summary>
    public interface IGenericSerializer
    {
        public Encoding Encoding { get; set; }
        public char PaddingChar { get; set; }
        public string DateTimeFormat { get; set; }

        /// <summary>
        /// Reports the length that a contract type needs, measured in TEle elements.
        /// </summary>
        int GetContractLength(Type contractType);
    }

    /// <summary>
    /// Serializes and deserializes any contract marked with <see cref="ContractInfoAttribute"/>
    /// through the given streams.
    /// </summary>
    public interface IGenericSerializer<TEle, TMemoryStream, TBitMemoryStream> : IGenericSerializer, ISerializer<TEle>, IDeserializer<TEle>
        where TMemoryStream : MemoryStream<TEle, TBitMemoryStream>, new()
        where TBitMemoryStream : IBitMemoryStream<TEle>, new()
    {
        /// <summary>
        /// 将指定的数据反序列化为<typeparamref name="TContract"/>
        /// </summary>
        bool TryDeserialize<TContract>(TEle[] buffer, out TContract contract);
    }
        
    /// <summary>
    /// Per-property handler that writes a property into a bit stream and reads it back from one. It
    /// receives the contract type and the property name.
    /// </summary>
    public interface ISerializerItemByBit<TEle, TBitMemoryStream>
        where TBitMemoryStream : IBitMemoryStream<TEle>, new()
    {
        void Serializer(object itemValue, TBitMemoryStream tagBitMemoryStream, Type contractType, string propertyName);
        object Deserializer(TBitMemoryStream srcBitMemoryStream, Type contractType, Type propertyType, string propertyName);
    }

    /// <summary>
    /// Per-property handler that works on whole TEle elements. It receives the IGenericSerializer
    /// so it can use the encoding, padding and date-format settings.
    /// </summary>
    public interface ISerializerItemInEle<TEle, TMemoryStream, TBitMemoryStream>
        where TMemoryStream : MemoryStream<TEle, TBitMemoryStream>, new()
        where TBitMemoryStream : IBitMemoryStream<TEle>, new()
    {
        void Serializer(IGenericSerializer genericSerializer, object itemValue, TMemoryStream tagStream, Type contractType, string propertyName);
        /// <summary>
        /// Unlike the bit handler, this one reads from a TEle array rather than from a stream.
        /// </summary>
        object Deserializer(IGenericSerializer genericSerializer, TEle[] data, Type contractType, Type propertyType);
    }
}
