using System;

namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// 序列化与反序列化工厂<br/>
    /// </summary>
    /// <typeparam name="TEle">序列化的最小单位(byte或bool)</typeparam>
    public interface ISerializationFactoryInternal<TEle>
    {
        /// <summary>
        /// 添加序列化器
        /// </summary>
        /// <typeparam name="TContract">数据契约类型</typeparam>
        void AddSerializer<TContract>(ISerializer<TEle> serializer);

        /// <summary>
        /// 添加反序列化器
        /// </summary>
        /// <typeparam name="TContract">数据契约类型</typeparam>
        void AddDeserializer<TContract>(IDeserializer<TEle> deserializer);
    }

    /// <summary>
    /// Lookup side of the factory. A missing serializer gives null, while a missing deserializer
    /// comes back as a tuple, so check Has* first.
    /// </summary>
    public interface ISerializationFactory<TEle>
    {
        /// <summary>
        /// 当<paramref name="contractType"/>对应的对象可被序列化时
        /// 返回其所需的序列化器,否则<see langword="null"/>.
        /// </summary>
        /// <param name="contractType">数据契约类型</param>
        ISerializer<TEle>? GetSerializer(Type contractType);

        /// <summary>
        /// 是否包含可序列化<typeparamref name="TContract"/>的序列化器
        /// </summary>
        /// <typeparam name="TContract">数据契约类型</typeparam>
        bool HasSerializer<TContract>();

        /// <summary>
        /// 当<paramref name="contractType"/>对应的对象能被反序列化时,
        /// 返回其所需的反序列化器与其合约长度<br/>
        /// 否则<see langword="null"/>.
        /// </summary>
        /// <param name="contractType">数据契约类型</param>
        (IDeserializer<TEle> deserializer, int length) GetDeserializer(Type contractType);

        /// <summary>
        /// 是否包含可反序列化<typeparamref name="TContract"/>的反序列化器
        /// </summary>
        /// <typeparam name="TContract">数据契约类型</typeparam>
        bool HasDeserializer<TContract>();
    }
}
