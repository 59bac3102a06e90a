namespace Garretor.Comms.Communicators.Addresses
{
    /// <summary>
    /// 地址组包基类
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    public abstract class AddressPacketBase<TAddress>
    {
        /// <summary>
        /// Common root type for all address packets. It carries no state.
        /// </summary>
        public AddressPacketBase() { }
    }
}
