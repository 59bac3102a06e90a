using System.Threading.Tasks;

namespace Garretor.Comms.Accessors
{
    /// <summary>
    /// 写入Bool的存取器
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    public interface ISignalAccessor<TAddress> : IClassificationAccessor<TAddress, bool>
    {
        //public:
        /// <summary>
        /// 强制性读取，不管连接状况是否是
        /// <see cref="Communicators.LinkState.Connected"/>.
        /// </summary>
        /// <remarks>
        /// 要特别注意内部工作期间可能会改变状态.
        /// </remarks>
        ExecuteResult<bool> ReadBool(TAddress address, bool ifWriteAccessRecord = true);
        /// <summary>
        /// 强制性读取，不管连接状况是否是
        /// <see cref="Communicators.LinkState.Connected"/>.
        /// </summary>
        /// <remarks>
        /// 要特别注意内部工作期间可能会改变状态.
        /// </remarks>
        ExecuteResult<bool[]> ReadBools(TAddress address, int count, bool ifWriteAccessRecord = true);

        /// <summary>
        /// Async counterparts of the forced reads above, with the same disregard for link state.
        /// </summary>
        Task<ExecuteResult<bool>> ReadBoolAsync(TAddress address, bool ifWriteAccessRecord = true);
        Task<ExecuteResult<bool[]>> ReadBoolsAsync(TAddress address, int count, bool ifWriteAccessRecord = true);


        /// <summary>
        /// Unlike the Force variants below, these writes take link state into account.
        /// </summary>
        ExecuteResult WriteBool(TAddress address, bool value, bool ifWriteAccessRecord = true);
        ExecuteResult WriteBools(TAddress address, bool[] values, bool ifWriteAccessRecord = true);

        /// <inheritdoc cref="WriteBool(TAddress, bool, bool)"/>
        Task<ExecuteResult> WriteBoolAsync(TAddress address, bool value, bool ifWriteAccessRecord = true);

        /// <inheritdoc cref="WriteBool(TAddress, bool, bool)"/>
        Task<ExecuteResult> WriteBoolsAsync(TAddress address, bool[] values, bool ifWriteAccessRecord = true);

        /// <summary>
        /// 强制性写入，不管连接状况是否是
        /// <see cref="Communicators.LinkState.Connected"/>.
        /// </summary>
        ExecuteResult WriteBoolForce(TAddress address, bool value, bool ifWriteAccessRecord = true);
        /// <summary>
        /// 强制性写入，不管连接状况是否是
        /// <see cref="Communicators.LinkState.Connected"/>.
        /// </summary>
        ExecuteResult WriteBoolsForce(TAddress address, bool[] values, bool ifWriteAccessRecord = true);

        /// <inheritdoc cref="WriteBoolForce(TAddress, bool, bool)"/>
        Task<ExecuteResult> WriteBoolForceAsync(TAddress address, bool value, bool ifWriteAccessRecord = true);

        /// <inheritdoc cref="WriteBoolsForce(TAddress, bool[], bool)"/>
        Task<ExecuteResult> WriteBoolsForceAsync(TAddress address, bool[] values, bool ifWriteAccessRecord = true);
    }
}
