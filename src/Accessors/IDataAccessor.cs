/*
 * Contract for reading and writing data elements at addresses: single values, arrays and strings.
 * Each operation has a blocking form and a Task-returning form. Reads return ExecuteResult<T>
 * holding the value, while writes return only a code. Every call takes ifWriteAccessRecord, which
 * defaults to true.
 */
using System;
using System.Threading.Tasks;

namespace Garretor.Comms.Accessors
{
    /// <summary>
    /// 读写器
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    public interface IDataAccessor<TAddress, TEle> : IClassificationAccessor<TAddress, TEle>
    {
        ExecuteResult<TEle> Read(TAddress address, bool ifWriteAccessRecord = true);
        Task<ExecuteResult<TEle>> ReadAsync(TAddress address, bool ifWriteAccessRecord = true);


        ExecuteResult Write(TAddress address, TEle value, bool ifWriteAccessRecord = true);
        Task<ExecuteResult> WriteAsync(TAddress address, TEle value, bool ifWriteAccessRecord = true);


        ExecuteResult<TEle[]> ReadArray(TAddress address, int count, bool ifWriteAccessRecord = true);
        Task<ExecuteResult<TEle[]>> ReadArrayAsync(TAddress address, int count, bool ifWriteAccessRecord = true);


        /// <summary>
        /// ArraySegment lets a caller pass a slice of a larger array rather than a whole array.
        /// </summary>
        ExecuteResult WriteArray(TAddress address, ArraySegment<TEle> data, bool ifWriteAccessRecord = true);
        Task<ExecuteResult> WriteArrayAsync(TAddress address, ArraySegment<TEle> data, bool ifWriteAccessRecord = true);


        /// <summary>
        /// By default isTrimEnd is true and trimChar is a space.
        /// </summary>
        ExecuteResult<string> ReadString(TAddress address, int count, bool isTrimEnd = true, char trimChar = ' ', bool ifWriteAccessRecord = true);
        Task<ExecuteResult<string>> ReadStringAsync(TAddress address, int count, bool isTrimEnd = true, char trimChar = ' ', bool ifWriteAccessRecord = true);


        /// <summary>
        /// count may be left null, and paddingChar defaults to a space.
        /// </summary>
        ExecuteResult WriteString(TAddress address, string str, int? count = null, char paddingChar = ' ', bool ifWriteAccessRecord = true);
        Task<ExecuteResult> WriteStringAsync(TAddress address, string str, int? count = null, char paddingChar = ' ', bool ifWriteAccessRecord = true);
    }
}
