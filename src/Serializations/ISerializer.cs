namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// 序列化器接口
    /// </summary>
    /// <typeparam name="TEle">序列化的最小单位(byte或bool)</typeparam>
    public interface ISerializer<TEle>
    {
        //public:
        /// <summary>
        /// 将指定的数据序列化
        /// </summary>
        bool TrySerialize(object contract, out TEle[] data);
    }

    /// <summary>
    /// A contract's own serializer: the factory finds it by <typeparamref name="TContract"/>.
    /// </summary>
    /// <typeparam name="TEle">序列化的最小单位</typeparam>
    /// <typeparam name="TContract">数据契约类型</typeparam>
    public interface ISerializer<TEle, TContract> : ISerializer<TEle>
    {
    }
}
