/*
 * Abstract base for area accessors. Subclasses supply the Error and Resume events and the Reset
 * and ResetAsync operations. They persist access records through the recorder given at
 * construction, calling RecordAsync.
 */
using Garretor.Recorders;
using System;
using System.Threading.Tasks;

namespace Garretor.Comms.Accessors
{
    /// <summary>
    /// 分类型存取器的基类.<br/>
    /// 实现规定的事件
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    /// <typeparam name="TEle">数据类型</typeparam>
    public abstract class AreaAccessorBase<TAddress, TEle> : IClassificationAccessor<TAddress, TEle>
    {
        private readonly IRecorder _recorder;

        public AreaAccessorBase(IRecorder recorder)
        {
            // The recorder is passed to NotNull before it is stored. _recorder is assigned only
            // here and is read only by RecordAsync.
            recorder.NotNull(nameof(recorder));
            _recorder = recorder;
        }

        public abstract event EventHandler<Exception> Error;
        public abstract event EventHandler Resume;

        public abstract ExecuteResult Reset(TAddress address, int count, TEle value, bool ifWriteAccessRecord = true);
        public abstract Task<ExecuteResult> ResetAsync(TAddress address, int count, TEle value, bool ifWriteAccessRecord = true);

        //protected:
        /// <summary>
        /// 保存一条记录
        /// </summary>
        protected async Task RecordAsync<TData>(AccessorRecord<TAddress, TData> accessorRecord, System.Threading.CancellationToken cancellationToken = default)
        {
            // The recorder call is awaited, so a failed save surfaces in the caller of
            // RecordAsync. The cancellation token is passed on unchanged.
            await _recorder.SaveRecordAsync(accessorRecord, cancellationToken);
        }
    }
}
