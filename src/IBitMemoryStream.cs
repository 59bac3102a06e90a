using System.IO;

namespace Garretor.Comms
{
    /// <summary>
    /// The bits of one element, read and written one at a time from <see cref="Position"/>
    /// (bit 0 the least significant).
    /// </summary>
    /// <typeparam name="TEle">元素类型</typeparam>
    public interface IBitMemoryStream<TEle>
    {
        /// <summary>
        /// The element whose bits are read and written.
        /// </summary>
        TEle Value { get; set; }

        /// <summary>
        /// 当前位位置
        /// </summary>
        int Position { get; }

        /// <summary>
        /// 元素的位数
        /// </summary>
        int Length { get; }

        /// <summary>
        /// Moves <see cref="Position"/> and returns the new position.
        /// </summary>
        int Seek(int offset, SeekOrigin origin);

        /// <summary>
        /// Reads the bit at <see cref="Position"/> and moves on by one.
        /// </summary>
        bool ReadBit();

        /// <summary>
        /// Writes the bit at <see cref="Position"/> and moves on by one.
        /// </summary>
        void WriteBit(bool bit);
    }
}
