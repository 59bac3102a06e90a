/*
 * Base for packets that pair an event address with an acknowledgement address. Derived packets add
 * their own data addresses, and their constructors run these checks first.
 */
using System;

namespace Garretor.Comms.Communicators.Addresses
{
    /// <summary>
    /// 握手通讯地址组包
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    public abstract class HandshakeAddressPacketBase<TAddress> : AddressPacketBase<TAddress>
    {
        /// <summary>
        /// The parameterless constructor skips both checks and leaves EventBit and EventAck null.
        /// </summary>
        public HandshakeAddressPacketBase() { }

        /// <summary>
        /// 握手通信的地址组包
        /// </summary>
        /// <param name="eventBit">事件地址</param>
        /// <param name="eventAck">事件确认地址</param>
        public HandshakeAddressPacketBase(Address<TAddress> eventBit, Address<TAddress> eventAck)
        {
            // A raw TAddress converts implicitly into an Address whose HasValue is true. These
            // checks therefore reject only an Address created empty and never assigned. eventBit
            // is checked before eventAck.
            if (!eventBit.HasValue)
            {
                throw new Exception($"{nameof(eventBit)}不能为空.");
            }
            if (!eventAck.HasValue)
            {
                throw new Exception($"{nameof(eventAck)}不能为空.");
            }
            EventBit = eventBit;
            EventAck = eventAck;
        }

        /// <summary>
        /// 事件地址
        /// </summary>
        public Address<TAddress> EventBit { get; set; }

        /// <summary>
        /// 事件确认地址
        /// </summary>
        public Address<TAddress> EventAck { get; set; }
    }
}
