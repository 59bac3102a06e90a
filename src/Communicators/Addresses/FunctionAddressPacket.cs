/*
 * Handshake packet with one input-data address and one return-data address, which its
 * documentation says the peer writes.
 */
using System;

namespace Garretor.Comms.Communicators.Addresses
{
    /// <summary>
    /// 具有返回数据的操作地址信息
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    public class FunctionAddressPacket<TAddress> : HandshakeAddressPacketBase<TAddress>
    {
        /// <summary>
        /// The parameterless constructor skips every check and leaves all four addresses null.
        /// </summary>
        public FunctionAddressPacket() { }

        public FunctionAddressPacket(Address<TAddress> eventBit, Address<TAddress> eventAck
            , Address<TAddress> dataInput, Address<TAddress> dataReturn)
            : base(eventBit, eventAck)
        {
            // The base constructor has already checked eventBit and eventAck. Here dataReturn is
            // checked before dataInput, so when both are empty the message names dataReturn.
            if (!dataReturn.HasValue)
            {
                throw new Exception($"{nameof(dataReturn)}不能为空.");
            }
            if (!dataInput.HasValue)
            {
                throw new Exception($"{nameof(dataInput)}不能为空.");
            }
            DataInput = dataInput;
            DataReturn = dataReturn;
        }

        /// <summary>
        /// Function的返回数据(写者为对端)
        /// </summary>
        public Address<TAddress> DataReturn { get; set; }

        /// <summary>
        /// Function的输入数据
        /// </summary>
        public Address<TAddress> DataInput { get; set; }

    }
}
