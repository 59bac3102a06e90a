/*
 * Attribute holding a contract length plus optional encoding, padding character and date-time
 * format settings.
 */
using System;
using System.Text;

namespace Garretor.Comms.Serializations.Generic;

public class ContractInfoAttribute(int length) : Attribute
{
    public Encoding? Encoding { get; set; }

    public char PaddingChar { get; set; }

    public string? DateTimeFormat { get; set; }

    public int Length { get; set; } = length;
}
