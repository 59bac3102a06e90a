using System;

namespace Garretor.Comms.Communicators.Addresses
{
    /// <summary>
    /// Direct方式的地址组包
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    public class DirectAddressPacket<TAddress> : AddressPacketBase<TAddress>
    {
        /// <summary>
        /// Leaves DataInput unset. The property setter does not validate.
        /// </summary>
        public DirectAddressPacket() { }

        /// <summary>
        /// Direct方式的数据地址组包.
        /// </summary>
        /// <param name="dataInput">输入数据 <br/>
        /// 当地址值有变化时,通过该地址设置后值会被同步到对端.</param>
        /// <exception cref="Exception"></exception>
        public DirectAddressPacket(Address<TAddress> dataInput)
        {
            // A Direct packet consists of the data address alone, so an unset address would leave
            // nothing to sync.
            if (!dataInput.HasValue)
            {
                throw new Exception($"{nameof(dataInput)}不能为空.");
            }
            DataInput = dataInput;
        }

        /// <summary>
        /// 数据块的地址区域
        /// </summary>
        public Address<TAddress> DataInput { get; set; }
    }
}
