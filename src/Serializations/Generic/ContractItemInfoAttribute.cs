/*
 * Base attribute for contract items; each subclass supplies its data size.
 */
using System;

namespace Garretor.Comms.Serializations.Generic;

public abstract class ContractItemInfoAttribute : Attribute
{
    public abstract int DataSize { get; protected set; }
}
