namespace Garretor.Comms.Communicators.IIndexProcessors
{
    /// <summary>
    /// 该接口向外提供调整Index的实现方法(如自然递进处理).
    /// </summary>
    /// <typeparam name="TEle">Index的类型</typeparam>
    public interface IIndexProcessor<TEle>
    {
        /// <summary>
        /// 将Index按指定的方式递进到下一个.
        /// </summary>
        /// <param name="value">当前的Index</param>
        /// <returns>下一个Index</returns>
        TEle Increment(TEle value);
    }
}
