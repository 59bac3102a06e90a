/*
 * Converts between a register address written as a float, where the integer part is the word
 * address and the two decimal digits are a bit index from 0 to 15, and the two integer fields.
 * Implicit conversions from float or int go through the constructors, and those back to float or
 * int rebuild the number from the fields.
 */
using System;

namespace Garretor.Comms
{
    /// <summary>
    /// 寄存器地址操作.小数点及其后两位表示位置
    /// 例如地址: 10.00,表示本为占用一个地址,在10.00位置
    /// 地址: 10.11,表示本为占用一个地址,在10.11位置
    /// </summary>
    public struct RegisterAddress
    {
        /// <summary>
        /// 地址
        /// </summary>
        public int Address { get; set; }

        /// <summary>
        /// 位置
        /// </summary>
        public int BitLocation { get; set; }

        /// <summary>
        /// 寄存器位置操作
        /// </summary>
        /// <param name="address">地址</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public RegisterAddress(float address)
        {
            Address = (int)address;
            // The fraction is rounded to two places before scaling, so 10.11 gives Address 10 and
            // BitLocation 11. One decimal means tens: 10.2 gives 20.
            BitLocation = (int)(Math.Round(address - Address, 2) * 100);
            // Only the upper bound is checked, so 10.16 or 10.2 throws.
            if (BitLocation > 15)
                throw new ArgumentOutOfRangeException(nameof(address), address, "小数范围只能是[0.00,0.15]");
        }

        /// <summary>
        /// A whole-number address always selects bit 0.
        /// </summary>
        public RegisterAddress(int address)
        {
            Address = address;
            BitLocation = 0;
        }

        /// <summary>
        /// 隐式转换 float -> seg.adr
        /// </summary>
        /// <param name="address"></param>
        public static implicit operator RegisterAddress(float address)
        {
            return new RegisterAddress(address);
        }

        public static implicit operator float(RegisterAddress registerAddress)
        {
            // Inverse of the float constructor: Address 10 with BitLocation 5 gives 10 + 0.05 =
            // 10.05.
            return (float)Math.Round(registerAddress.Address + (registerAddress.BitLocation / 100f), 2);
        }

        public static implicit operator RegisterAddress(int address)
        {
            return new RegisterAddress(address);
        }

        /// <summary>
        /// The bit index is dropped, so 10.11 converts to 10.
        /// </summary>
        public static implicit operator int(RegisterAddress registerAddress)
        {
            return registerAddress.Address;
        }

        public override string ToString()
        {
            // Prints the float form, so bit 5 of address 10 shows as 10.05.
            return Math.Round((float)this, 2).ToString();
        }
    }
}
