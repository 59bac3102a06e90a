using System;
using System.Threading.Tasks;

namespace Garretor.Comms.Accessors
{
    /// <summary>
    /// 分类型访问器.(与地址相关性低)
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    /// <typeparam name="TEle">数据类型</typeparam>
    public interface IClassificationAccessor<TAddress, TEle>
    {
        /// <summary>
        /// 从指定地址重置值
        /// </summary>
        /// <param name="address">起始地址</param>
        /// <param name="count">重置个数</param>
        /// <param name="value">值</param>
        /// <param name="ifWriteAccessRecord">是否记录访问记录</param>
        /// <returns>执行结果</returns>
        ExecuteResult Reset(TAddress address, int count, TEle value, bool ifWriteAccessRecord = true);

        /// <inheritdoc cref="Reset(TAddress, int, TEle, bool)"/>
        Task<ExecuteResult> ResetAsync(TAddress address, int count, TEle value, bool ifWriteAccessRecord = true);

        /// <summary>
        /// 存取过程的错误
        /// </summary>
        event EventHandler<Exception> Error;

        /// <summary>
        /// 从连接错误状态恢复为正常的状态
        /// </summary>
        event EventHandler Resume;
    }
}
