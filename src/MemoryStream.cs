using System;
using System.Collections.Generic;
using System.IO;

namespace Garretor.Comms
{
    /// <summary>
    /// A growable buffer of elements read and written from <see cref="Position"/>; single elements
    /// can also be handled bit by bit through <typeparamref name="TBitMemoryStream"/>.
    /// </summary>
    /// <typeparam name="TEle">元素类型</typeparam>
    /// <typeparam name="TBitMemoryStream">一个元素的位流</typeparam>
    public class MemoryStream<TEle, TBitMemoryStream>
        where TBitMemoryStream : IBitMemoryStream<TEle>, new()
    {
        private readonly List<TEle> _buffer = [];

        /// <summary>
        /// 当前元素位置
        /// </summary>
        public int Position { get; private set; }

        /// <summary>
        /// 元素个数
        /// </summary>
        public int Length => _buffer.Count;

        /// <summary>
        /// Replaces the contents with <paramref name="buffer"/> and moves to its start.
        /// </summary>
        public void Init(TEle[] buffer)
        {
            _buffer.Clear();
            _buffer.AddRange(buffer);
            Position = 0;
        }

        /// <summary>
        /// The elements written so far.
        /// </summary>
        public TEle[] ToArray() => _buffer.ToArray();

        /// <summary>
        /// Moves <see cref="Position"/>; moving past the end grows the buffer with default
        /// elements, so a skipped field still takes its room.
        /// </summary>
        public int Seek(int offset, SeekOrigin origin)
        {
            Position = origin switch
            {
                SeekOrigin.Begin => offset,
                SeekOrigin.Current => Position + offset,
                _ => Length + offset
            };
            while (_buffer.Count < Position)
            {
                _buffer.Add(default);
            }
            return Position;
        }

        /// <summary>
        /// Reads up to <paramref name="count"/> elements into <paramref name="buffer"/>; returns how
        /// many there were.
        /// </summary>
        public int Read(TEle[] buffer, int offset, int count)
        {
            count = Math.Min(count, Length - Position);
            _buffer.CopyTo(Position, buffer, offset, count);
            Position += count;
            return count;
        }

        /// <summary>
        /// Writes <paramref name="count"/> elements of <paramref name="buffer"/> over or after the
        /// ones at <see cref="Position"/>.
        /// </summary>
        public void Write(TEle[] buffer, int offset, int count)
        {
            for (int i = 0; i < count; i++, Position++)
            {
                if (Position < Length) _buffer[Position] = buffer[offset + i];
                else _buffer.Add(buffer[offset + i]);
            }
        }

        /// <summary>
        /// Loads the element at <see cref="Position"/> (default past the end) into a new bit stream
        /// at bit 0, runs <paramref name="write"/>, stores the element back and moves on by one.
        /// </summary>
        public void Write(Action<TBitMemoryStream> write)
        {
            var bitStream = new TBitMemoryStream { Value = Position < Length ? _buffer[Position] : default };
            write(bitStream);
            Write([bitStream.Value], 0, 1);
        }

        /// <summary>
        /// Hands out the element at <see cref="Position"/> as a bit stream at bit 0 and moves on by
        /// one; <see langword="false"/> at the end.
        /// </summary>
        public bool TryRead(out TBitMemoryStream bitStream)
        {
            bitStream = new TBitMemoryStream();
            if (Position >= Length) return false;
            bitStream.Value = _buffer[Position++];
            return true;
        }
    }
}
