/*
 * Event data pairing an address with raw command bytes and their text form; Obsolete with false
 * only warns callers, never fails compilation.
 */
using System;

namespace Garretor.Comms.Communicators
{
    [Obsolete("使用新的命令实现方式", false)]
    public class CommandEventArgs : EventArgs
    {
        /// <summary>
        /// Stores arguments without checks, so nulls pass through and Data shares the caller's
        /// array.
        /// </summary>
        public CommandEventArgs(int address, byte[] data, string dataStr)
        {
            Address = address;
            Data = data;
            DataStr = dataStr;
        }
        public int Address { get; }

        public byte[] Data { get; }

        public string DataStr { get; }
    }
}
