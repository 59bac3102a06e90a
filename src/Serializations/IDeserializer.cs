namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// Reports failure through the return value rather than by throwing. contract is only
    /// meaningful when it returns true.
    /// </summary>
    public interface IDeserializer<TEle>
    {
        //public:
        /// <summary>
        /// 将指定的数据反序列化为<paramref name="contractType"/>指定的契约
        /// </summary>
        bool TryDeserialize(TEle[] buffer, System.Type contractType, out object contract);
    }

    /// <summary>
    /// A contract's own deserializer: the factory finds it by <typeparamref name="TContract"/>.
    /// </summary>
    /// <typeparam name="TEle">序列化的最小单位</typeparam>
    /// <typeparam name="TContract">数据契约类型</typeparam>
    public interface IDeserializer<TEle, TContract> : IDeserializer<TEle>
    {
    }
}
