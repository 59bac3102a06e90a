using System;
using System.Text;

namespace Garretor.Comms
{
    /// <summary>
    /// A stream of words. Values over several words are low word first, and text is two characters
    /// a word, low byte first.
    /// </summary>
    public class ShortMemoryStream : MemoryStream<short, ShortBitMemoryStream>
    {
        /// <summary>
        /// Reads <paramref name="count"/> words as their bytes, low byte first.
        /// </summary>
        public byte[] ReadBytes(int count)
        {
            var words = new short[count];
            Read(words, 0, count);
            var bytes = new byte[count * 2];
            Buffer.BlockCopy(words, 0, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Writes <paramref name="bytes"/> into <paramref name="count"/> words, low byte first,
        /// cut or filled with zeros to that length.
        /// </summary>
        public void WriteBytes(byte[] bytes, int count)
        {
            var words = new short[count];
            Buffer.BlockCopy(bytes, 0, words, 0, Math.Min(bytes.Length, count * 2));
            Write(words, 0, count);
        }

        /// <summary>
        /// Reads text from <paramref name="count"/> words (ASCII unless an encoding is given), with
        /// trailing '\0' removed.
        /// </summary>
        public string ReadString(int count, Encoding encoding = null)
            => (encoding ?? Encoding.ASCII).GetString(ReadBytes(count)).TrimEnd('\0');

        /// <summary>
        /// Writes text into <paramref name="count"/> words (ASCII unless an encoding is given).
        /// </summary>
        public void WriteString(string value, int count, Encoding encoding = null)
            => WriteBytes((encoding ?? Encoding.ASCII).GetBytes(value), count);

        /// <summary>
        /// Writes BCD digits, four a word, the first digit in the high nibble.
        /// </summary>
        public void WriteBcd(string digits)
        {
            for (int i = 0; i < digits.Length; i += 4)
            {
                Write([Convert.ToInt16(digits.Substring(i, 4), 16)], 0, 1);
            }
        }

        /// <summary>
        /// 读取一个字
        /// </summary>
        public ushort ReadUInt16() => BitConverter.ToUInt16(ReadBytes(1));

        /// <summary>
        /// 读取两个字
        /// </summary>
        public int ReadInt32() => BitConverter.ToInt32(ReadBytes(2));

        /// <summary>
        /// 读取两个字
        /// </summary>
        public uint ReadUInt32() => BitConverter.ToUInt32(ReadBytes(2));

        /// <summary>
        /// 读取四个字
        /// </summary>
        public long ReadInt64() => BitConverter.ToInt64(ReadBytes(4));

        /// <summary>
        /// 读取两个字
        /// </summary>
        public float ReadSingle() => BitConverter.ToSingle(ReadBytes(2));
    }
}
