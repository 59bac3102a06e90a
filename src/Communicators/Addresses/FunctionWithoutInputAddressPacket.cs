/*
 * Handshake packet with no input data and a single return-data address, which must be set when the
 * checked constructor is used.
 */
using System;

namespace Garretor.Comms.Communicators.Addresses
{
    /// <summary>
    /// 具有Handshake、且无输入数据的操作地址信息
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    public class FunctionWithoutInputAddressPacket<TAddress> : HandshakeAddressPacketBase<TAddress>
    {
        public FunctionWithoutInputAddressPacket() { }
        public FunctionWithoutInputAddressPacket(Address<TAddress> eventBit, Address<TAddress> eventAck
            , Address<TAddress> dataReturn) : base(eventBit, eventAck)
        {
            // A raw TAddress converts into an Address whose HasValue is true. This check therefore
            // rejects only an Address that was created empty and never assigned.
            if (!dataReturn.HasValue)
            {
                throw new Exception($"{nameof(dataReturn)}不能为空.");
            }
            DataReturn = dataReturn;
        }

        /// <summary>
        /// Function的返回数据(写者为对端)
        /// </summary>
        public Address<TAddress> DataReturn { get; set; }
    }
}
