/*
 * Handshake packet carrying several input-data addresses next to the event and acknowledgement
 * addresses. The base constructor checks eventBit and eventAck first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garretor.Comms.Communicators.Addresses
{
    public class ActionAddressPacketMultiple<TAddress> : HandshakeAddressPacketBase<TAddress>
    {
        public ActionAddressPacketMultiple() { }
        public ActionAddressPacketMultiple(Address<TAddress> eventBit, Address<TAddress> eventAck
            , IEnumerable<Address<TAddress>> dataInputs) : base(eventBit, eventAck)
        {
            if (dataInputs.IsNullOrEmpty())
            {
                throw new Exception($"{nameof(dataInputs)}不能为空.");
            }
            // ToArray copies the sequence, so later changes to the caller's collection do not
            // reach DataInputs.
            DataInputs = dataInputs.ToArray();
        }

        /// <summary>
        /// Function的输入数据
        /// </summary>
        public Address<TAddress>[] DataInputs { get; set; }
    }
}
