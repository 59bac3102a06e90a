/*
 * Handshake packet with several input addresses and several return addresses. Both lists must be
 * non-empty when the checked constructor is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garretor.Comms.Communicators.Addresses
{
    public class FunctionAddressPacketMultiple<TAddress> : HandshakeAddressPacketBase<TAddress>
    {
        /// <summary>
        /// The parameterless constructor skips all checks and leaves both arrays null.
        /// </summary>
        public FunctionAddressPacketMultiple() { }

        public FunctionAddressPacketMultiple(Address<TAddress> eventBit, Address<TAddress> eventAck
            , IEnumerable<Address<TAddress>> dataInputs, IEnumerable<Address<TAddress>> dataReturns)
            : base(eventBit, eventAck)
        {
            // dataReturns is checked before dataInputs, and both checks run after the base
            // constructor's eventBit and eventAck checks.
            if (dataReturns.IsNullOrEmpty())
            {
                throw new Exception($"{nameof(dataReturns)}不能为空.");
            }
            if (dataInputs.IsNullOrEmpty())
            {
                throw new Exception($"{nameof(dataInputs)}不能为空.");
            }
            // ToArray copies both sequences, so the packet is not affected by later changes to the
            // caller's collections.
            DataInputs = dataInputs.ToArray();
            DataReturns = dataReturns.ToArray();
        }

        /// <summary>
        /// Function的返回数据(写者为对端)
        /// </summary>
        public Address<TAddress>[] DataReturns { get; set; }

        /// <summary>
        /// Function的输入数据
        /// </summary>
        public Address<TAddress>[] DataInputs { get; set; }

    }
}
