/*
 * Advances a short index by one and, when zero is excluded, steps over zero.
 */
namespace Garretor.Comms.Communicators.IIndexProcessors
{
    /// <summary>
    /// 为<see langword="short"/>类型的索引加1的处理类.
    /// </summary>
    public class ShortIndexProcessor : IIndexProcessor<short>
    {
        private readonly bool _includeZero;

        /// <summary>
        /// 将索引按自然数递进(具体实现为加1的处理逻辑).
        /// </summary>
        /// <param name="includeZero">
        /// <see langword="true"/>=索引经过自然数递进后的范围为0 ~ 65535.
        /// <see langword="false"/>=索引经过自然数递进后的范围为1 ~ 65535.
        /// </param>
        public ShortIndexProcessor(bool includeZero)
        {
            _includeZero = includeZero;
        }

        /// <inheritdoc/>
        public short Increment(short value)
        {
            // 超过范围时从头起算.
            value = (short)(value + 1);
            // Example: -1 becomes 0, and with _includeZero false it is raised to 1. In an
            // unchecked context, 32767 wraps to -32768 and then continues upward.
            if (value == 0 && !_includeZero)
            {
                value++;
            }
            return value;
        }
    }
}
