using System;

namespace Garretor.Comms.Communicators.Addresses
{
    /// <summary>
    /// 具有Handshake、且无返回数据的操作地址信息
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    public class ActionAddressPacket<TAddress> : HandshakeAddressPacketBase<TAddress>
    {
        /// <summary>
        /// Leaves all addresses unset and unchecked. Intended for deserialization or for filling in
        /// properties afterwards.
        /// </summary>
        public ActionAddressPacket() { }

        /// <summary>
        /// 创建一个具有Handshake、且无返回数据的操作地址信息
        /// </summary>
        /// <param name="eventBit">事件地址</param>
        /// <param name="eventAck">事件确认地址</param>
        /// <param name="dataInput">输入数据 <br/>
        /// 当地址值有变化时,通过该实例设置的值会被同步到对端</param>
        /// <exception cref="Exception"></exception>
        public ActionAddressPacket(Address<TAddress> eventBit, Address<TAddress> eventAck, 
            Address<TAddress> dataInput) : base(eventBit, eventAck)
        {
            // Checked after the base constructor, so a missing eventBit or eventAck is reported
            // before a missing dataInput.
            if (!dataInput.HasValue)
            {
                throw new Exception($"{nameof(dataInput)}不能为空.");
            }
            DataInput = dataInput;
        }

        /// <summary>
        /// Function的输入数据
        /// </summary>
        public Address<TAddress> DataInput { get; set; }
    }
}
