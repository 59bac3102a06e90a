using System;

namespace Garretor.Comms.Accessors
{
    /// <summary>
    /// Contract for one equipment link: open state, failure and recovery events, bit signal access
    /// and data area access. Disposing the accessor ends the link.
    /// </summary>
    public interface IAccessor<TAddress, TWAreaEle> : IDisposable
    {
        /// <summary>
        /// 是否成功打开了通讯连接
        /// </summary>
        bool OpendSucceed { get; }

        /// <summary>
        /// 连接错误
        /// </summary>
        event EventHandler<Exception> Error;

        /// <summary>
        /// 连接恢复
        /// </summary>
        event EventHandler Resume;

        /// <summary>
        /// bit 信号读写
        /// </summary>
        ISignalAccessor<TAddress> SignalAccessor { get; }

        /// <summary>
        /// 数据读写
        /// </summary>
        IDataAccessor<TAddress, TWAreaEle> DataAccessor { get; }
    }
}
