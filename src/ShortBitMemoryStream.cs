/*
 * Reads and writes the 16 bits of one short one at a time, from bit 0 as the least significant,
 * and moves Position on by one after each bit.
 */
using System.IO;

namespace Garretor.Comms
{
    /// <summary>
    /// The 16 bits of one <see langword="short"/>.
    /// </summary>
    public class ShortBitMemoryStream : IBitMemoryStream<short>
    {
        /// <inheritdoc/>
        public short Value { get; set; }

        /// <inheritdoc/>
        public int Position { get; private set; }

        /// <inheritdoc/>
        public int Length => 16;

        /// <inheritdoc/>
        public int Seek(int offset, SeekOrigin origin)
        {
            // The position is not clamped: Seek(0, SeekOrigin.End) gives 16, one past bit 15.
            Position = origin switch
            {
                SeekOrigin.Begin => offset,
                SeekOrigin.Current => Position + offset,
                _ => Length + offset
            };
            return Position;
        }

        /// <inheritdoc/>
        public bool ReadBit() => (Value >> Position++ & 1) == 1;

        /// <inheritdoc/>
        public void WriteBit(bool bit)
        {
            // The OR goes through ushort so that bit 15 works: from 0 at Position 15, 0 | 0x8000
            // is 32768, which the cast turns into -32768.
            Value = (short)(bit ? (ushort)Value | 1 << Position : Value & ~(1 << Position));
            Position++;
        }
    }
}
