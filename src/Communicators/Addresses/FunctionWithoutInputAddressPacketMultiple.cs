/*
 * Handshake packet with no input data and several return-data addresses. The checked constructor
 * requires a non-empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garretor.Comms.Communicators.Addresses
{
    public class FunctionWithoutInputAddressPacketMultiple<TAddress> : HandshakeAddressPacketBase<TAddress>
    {
        public FunctionWithoutInputAddressPacketMultiple() { }
        public FunctionWithoutInputAddressPacketMultiple(Address<TAddress> eventBit, Address<TAddress> eventAck
            , IEnumerable<Address<TAddress>> dataReturns) : base(eventBit, eventAck)
        {
            if (dataReturns.IsNullOrEmpty())
            {
                throw new Exception($"{nameof(dataReturns)}不能为空.");
            }
            // ToArray copies the sequence, so later changes to the caller's collection do not
            // reach DataReturns.
            DataReturns = dataReturns.ToArray();
        }

        /// <summary>
        /// Function的返回数据(写者为对端)
        /// </summary>
        public Address<TAddress>[] DataReturns { get; set; }
    }
}
