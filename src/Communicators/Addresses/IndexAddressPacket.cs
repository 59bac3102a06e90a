/*
 * Pairs an index address, documented as written by the peer, with a data-input address. The
 * checked constructor requires both addresses.
 */
using System;

namespace Garretor.Comms.Communicators.Addresses
{
    /// <summary>
    /// 同步方式为<see cref="SyncType.Index"/>的地址组包
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    public class IndexAddressPacket<TAddress> : AddressPacketBase<TAddress>
    {
        /// <summary>
        /// The parameterless constructor skips the checks and leaves Index and DataInput null.
        /// </summary>
        public IndexAddressPacket() { }

        /// <summary>
        /// Index方式的数据地址组包
        /// </summary>
        /// <param name="index">索引.(写者为对端)</param>
        /// <param name="dataInput">输入数据 <br/>
        /// 当地址值有变化时,通过该地址设置后值会被同步到对端.</param>
        public IndexAddressPacket(Address<TAddress> index, Address<TAddress> dataInput)
        {
            // index is checked before dataInput, so when both are empty the message names index.
            // An address given as a raw TAddress always passes these checks.
            if (!index.HasValue)
            {
                throw new Exception($"{nameof(index)}不能为空.");
            }
            if (!dataInput.HasValue)
            {
                throw new Exception($"{nameof(dataInput)}不能为空.");
            }
            Index = index;
            DataInput = dataInput;
        }

        /// <summary>
        /// 索引.(写者为对端)
        /// </summary>
        public Address<TAddress> Index { get; set; }

        /// <summary>
        /// 数据块的地址区域
        /// </summary>
        public Address<TAddress> DataInput { get; set; }
    }
}
