/*
 * Declares the two conversions a bit-level item serializer supplies: writing a member value into a
 * bit memory stream, and reading it back as an object, each given the contract type and property
 * name.
 */
using System;

namespace Garretor.Comms.Serializations.Generic
{
    public interface ISerializerItemInBit<TEle, TBitMemoryStream> where TBitMemoryStream : IBitMemoryStream<TEle>, new()
    {
        /// <summary>
        /// serialize時の変換処理
        /// </summary>
        void Serializer(
            object itemValue,
            TBitMemoryStream tagBitMemoryStream,
            Type contractType,
            string propertyName);

        /// <summary>
        /// deserialize時の変換処理
        /// </summary>
        object Deserializer(
            TBitMemoryStream srcBitMemoryStream,
            Type contractType,
            Type propertyType,
            string propertyName);


    }
}
