/*
 * Increments short values by one.
 */
#nullable enable
namespace Garretor.Comms.Communicators.IncrementHandles
{
    public class ShortIncrementHandle : IIncrementHandle<short>
    {
        public short Increment(short value)
        {
            // The sum is an int; when unchecked, the cast wraps 32767 to -32768.
            return (short)(value + 1);
        }
    }
}
