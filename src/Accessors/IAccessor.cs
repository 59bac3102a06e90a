using System;

namespace Garretor.Comms.Accessors
{
    /// <summary>
    /// 数据存取器
    /// </summary>
    public interface IAccessor<TAddress, TWAreaEle, TConfig> : IDisposable
    {
        /// <summary>
        /// 配置项
        /// </summary>
        TConfig Config { get; }

        /// <summary>
        /// 建立连接是否成功
        /// </summary>
        bool OpendSucceed { get; }

        /// <summary>
        /// 信号区存取器
        /// </summary>
        ISignalAccessor<TAddress> SignalAccessor { get; }

        /// <summary>
        /// 数据区存取器
        /// </summary>
        IDataAccessor<TAddress, TWAreaEle> DataAccessor { get; }

        /// <summary>
        /// Error reports access failures, and Resume fires when the connection returns to normal.
        /// </summary>
        event EventHandler<Exception> Error;
        event EventHandler Resume;
    }
}
