using System.Threading;
using System.Threading.Tasks;

namespace Garretor.Recorders
{
    /// <summary>
    /// Saves the records an accessor produces. The accessor's caller hands the implementation in.
    /// </summary>
    public interface IRecorder
    {
        /// <summary>
        /// 保存一条记录
        /// </summary>
        Task SaveRecordAsync<TRecord>(TRecord record, CancellationToken cancellationToken = default);
    }
}
