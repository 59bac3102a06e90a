/*
 * Attribute holding an array length given at construction.
 */
using System;

namespace Garretor.Comms.Serializations.Generic;

public class ArrayAttribute(int length) : Attribute
{
    public int Length { get; set; } = length;
}
