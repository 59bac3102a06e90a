/*
 * Holds one read or write made against an address: the kind of access, the address and the value
 * involved. Every property stays settable after construction.
 */
using System.Text.Json.Serialization;

namespace Garretor.Comms.Accessors
{
    /// <summary>
    /// 记录IAccessor存取操作而产生的记录
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    /// <typeparam name="TData">数据类型</typeparam>
    public class AccessorRecord<TAddress, TData>
    {
        public AccessorRecord(TAddress address, AccessorType accessorType, TData data)
        {
            Address = address;
            AccessorType = accessorType;
            Data = data;
        }

        /// <summary>
        /// The string converter writes this as "Read" or "Write" in JSON instead of 0 or 1, so
        /// renaming AccessorType members changes the serialized records.
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public AccessorType AccessorType { get; set; }

        public TAddress Address { get; set; }

        /// <summary>
        /// 读时=读出来的值/写时=写入的值
        /// </summary>
        public TData Data { get; set; }
    }
}
