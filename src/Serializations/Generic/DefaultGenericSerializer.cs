/*
 * Converts contract objects to arrays of TEle and back by reflection. The contract type must carry
 * ContractInfoAttribute, and each public instance property whose first matching attribute derives
 * from ContractItemInfoAttribute becomes a field, handled in the order GetProperties returns them
 * in both directions. ItemByBitAttribute fields are packed into the bits of a single element,
 * ItemByEleAttribute fields are converted by the attribute itself and followed by SpareSize spare
 * elements, and any other item attribute marks a nested contract handled by a recursive call sized
 * by DataSize. Array properties also need an ArrayAttribute giving their fixed length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO;
using Microsoft.Extensions.Logging;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 默认通用序列化器(使用反射(动态代码)进行序列化/反序列化)
    /// </summary>
    public class DefaultGenericSerializer<TEle, TMemoryStream, TBitMemoryStream> : IGenericSerializer<TEle, TMemoryStream, TBitMemoryStream>
        where TMemoryStream : MemoryStream<TEle, TBitMemoryStream>, new()
        where TBitMemoryStream : IBitMemoryStream<TEle>, new()
    {
        /// <summary>
        /// 日志
        /// </summary>
        protected readonly Microsoft.Extensions.Logging.ILogger Logger;

        /// <summary>
        /// 使用的字符串编码
        /// </summary>
        public Encoding Encoding { get; set; }
        /// <summary>
        /// 字符串Padding的字符
        /// </summary>
        public char PaddingChar { get; set; }
        /// <summary>
        /// 序列化时间格式
        /// </summary>
        public string DateTimeFormat { get; set; }

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="encoding">使用的字符串编码</param>
        /// <param name="paddingChar">字符串Padding的字符.</param>
        /// <param name="dateTimeFormat">序列化时间格式</param>
        /// <param name="logger">日志</param>
        public DefaultGenericSerializer(Encoding encoding, char paddingChar, string dateTimeFormat, ILogger<DefaultGenericSerializer<TEle, TMemoryStream, TBitMemoryStream>> logger)
        {
            // Encoding, PaddingChar and DateTimeFormat are not read in this class; item
            // serializers receive this instance in SerializerToWord and DeserializerToWord and can
            // read these settings from it.
            this.Encoding = encoding;
            this.PaddingChar = paddingChar;
            this.DateTimeFormat = dateTimeFormat;
            this.Logger = logger;
        }
        #region 私有方法
        /// <summary>
        /// Resolving the attribute is the whole check: GetContractInfoAttribute throws when the
        /// type lacks ContractInfoAttribute.
        /// </summary>
        private void CheckContractInfoAttribute(Type contractType)
        {
            GetContractInfoAttribute(contractType);
        }
        /// <summary>
        /// 获取指定类型的协议信息特性
        /// </summary>
        /// <param name="contractType">指定类型</param>
        /// <returns>特性</returns>
        /// <exception cref="Exception"></exception>
        protected ContractInfoAttribute GetContractInfoAttribute(Type contractType)
        {
            // Attributes inherited from base types count because inherit is true; when several
            // match, the first one returned is used.
            ContractInfoAttribute attribute = contractType.GetCustomAttributes(typeof(ContractInfoAttribute), true).FirstOrDefault() as ContractInfoAttribute;
            if (attribute == null)
            {
                throw new Exception($"类型{contractType}没有添加{nameof(ContractInfoAttribute)}特性,无法使用{nameof(DefaultGenericSerializer<TEle, TMemoryStream, TBitMemoryStream>)}");
            }
            return attribute;
        }
        #endregion

        #region Implement IGenericSerializer<TEle,TMemoryStream,TBitMemoryStream>
        /// <summary>
        /// Returns true or throws. A missing ContractInfoAttribute throws before the try and is not
        /// logged, while any later failure is logged and rethrown wrapped, so false is never
        /// returned.
        /// </summary>
        public bool TrySerialize(object contract, out TEle[] data)
        {
            var contractType = contract.GetType();
            //检查类型是否添加了ContractInfoAttribute
            CheckContractInfoAttribute(contractType);
            try
            {
                // Each call, including the recursive ones FillContent makes for nested contracts,
                // writes into its own new stream.
                var tagStream = new TMemoryStream();

                //把所有Public属性枚举出来
                var propertyInfos = contractType.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (var propertyInfo in propertyInfos)
                {
                    //获取属性上的特性,如果这个特性继承自ContractItemInfoAttribute则进行序列化
                    var itemInfo = propertyInfo.GetCustomAttributes(true).FirstOrDefault(attr => attr.GetType().IsAssignableTo<ContractItemInfoAttribute>()) as ContractItemInfoAttribute;
                    if (itemInfo == null) continue;

                    //获取当前属性的值,为null则跳过
                    var value = propertyInfo.GetValue(contract);
                    // A null value skips DataSize elements and goes on to the next property.
                    if (value == null)
                    {
                        tagStream.Seek(itemInfo.DataSize, SeekOrigin.Current);
                        continue;
                    }

                    if (propertyInfo.PropertyType.IsArray)
                    {
                        //获取数组/集合的固定长度
                        var arrayAttribute = propertyInfo.GetCustomAttributes(true).FirstOrDefault(attr => attr.GetType().IsAssignableTo<ArrayAttribute>()) as ArrayAttribute;
                        // Every array property needs an ArrayAttribute; as on reading, its length
                        // wins: extra items are left out and missing ones are written as defaults.
                        if (arrayAttribute == null) throw new Exception($"数组类型属性必须添加{typeof(ArrayAttribute).Name}特性");
                        var items = Array.CreateInstance(propertyInfo.PropertyType.GetElementType(), arrayAttribute.Length);
                        // With an ArrayAttribute length of 4, a 6-item value copies items 0-3,
                        // while a 2-item value copies 2 items and leaves 2 default slots; for
                        // non-bit items those null slots go through the null-item branch below.
                        Array.Copy((Array)value, items, Math.Min(((Array)value).Length, items.Length));
                        value = items;

                        // Bit items pack the whole array into shared elements; all other item
                        // kinds are written one item at a time.
                        switch (itemInfo)
                        {

                            case ItemByBitAttribute itemInBit:
                                {
                                    // The array variant may fill several elements and writes every
                                    // item, including default-filled slots.
                                    var bitStream = SerializerToBit(itemInBit, (Array)value, propertyInfo.Name, contractType, ref tagStream);
                                    //如果当前BIT块已经使用完,则自动定位下一个Word块的开头(仅当属性没有明确指定最后一个属性时)
                                    if (bitStream.Position == bitStream.Length || itemInBit.IsLastItem)
                                    {
                                        // SerializerToBit leaves the stream stepped back onto the
                                        // element it wrote, so the next bit property shares that
                                        // element. The stream moves forward only when the bit
                                        // cursor has reached the element's end or IsLastItem is
                                        // set; for example, two 1-bit properties at offsets 0 and
                                        // 1 land in the same element.
                                        tagStream.Seek(1, SeekOrigin.Current);
                                    }
                                }
                                break;
                            default:
                                {
                                    foreach (var val in (Array)value)
                                    {
                                        // A missing item keeps its room, zeros as for a null property.
                                        if (val == null)
                                        {
                                            // SpareSize is added only for ItemByEleAttribute;
                                            // other attributes skip just DataSize for each missing
                                            // item.
                                            tagStream.Seek(itemInfo.DataSize + ((itemInfo as ItemByEleAttribute)?.SpareSize ?? 0), SeekOrigin.Current);
                                            continue;
                                        }
                                        switch (itemInfo)
                                        {
                                            case ItemByEleAttribute itemInWord:
                                                // Each non-null item goes through the same path as a
                                                // scalar property with that attribute type.
                                                SerializerToWord(itemInWord, val, propertyInfo.Name, contractType, ref tagStream);
                                                break;
                                            default:
                                                FillContent(val, itemInfo, ref tagStream);
                                                break;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    else
                    {
                        switch (itemInfo)
                        {
                            case ItemByBitAttribute itemInBit:
                                {
                                    var bitStream = SerializerToBit(itemInBit, value, propertyInfo.Name, contractType, ref tagStream);
                                    //如果当前BIT块已经使用完,则自动定位下一个Word块的开头(仅当属性没有明确指定最后一个属性时)
                                    if (bitStream.Position == bitStream.Length || itemInBit.IsLastItem)
                                    {
                                        // Same forward-step rule as for bit arrays above.
                                        tagStream.Seek(1, SeekOrigin.Current);
                                    }
                                }
                                break;
                            case ItemByEleAttribute itemInWord:
                                SerializerToWord(itemInWord, value, propertyInfo.Name, contractType, ref tagStream);
                                break;
                            default:
                                // Any other item attribute marks a nested contract, which is
                                // serialized recursively and padded up to DataSize.
                                FillContent(value, itemInfo, ref tagStream);
                                break;
                        }
                    }
                }
                data = tagStream.ToArray();
                return true;
            }
            catch (Exception e)
            {
                // The failure is logged and then rethrown, so callers see an exception rather than
                // a false result.
                Logger.LogError(new Exception($"序列化异常", e), nameof(TrySerialize));
                data = null;
                throw new Exception($"序列化异常", e);
            }
        }
        /// <summary>
        /// Returns the length declared on ContractInfoAttribute without measuring any serialized
        /// data, and throws when the attribute is missing.
        /// </summary>
        public int GetContractLength(Type contractType)
        {
            var attribute = GetContractInfoAttribute(contractType);
            //序列化出的长度=协议的长度
            return attribute.Length;
        }

        public bool TryDeserialize<TContract>(TEle[] buffer, out TContract contract)
        {
            if (TryDeserialize(buffer, typeof(TContract), out object obj))
            {
                // The cast holds because the object was created by Activator for exactly
                // typeof(TContract).
                contract = (TContract)obj;
                return true;
            }
            contract = default;
            return false;
        }

        public bool TryDeserialize(TEle[] buffer, Type contractType, out object contract)
        {
            // Activator.CreateInstance below needs a public parameterless constructor; this check
            // runs before the attribute check and outside the try, so neither failure is logged.
            if (contractType.GetConstructor(Type.EmptyTypes) == null)
            {
                throw new Exception($"{contractType}必须带有无参数的构造函数才能使用通用反序列化器.");
            }
            //检查类型是否添加了ContractInfoAttribute
            CheckContractInfoAttribute(contractType);
            try
            {
                var srcStream = new TMemoryStream();
                // The whole buffer becomes the read source, and fields are consumed from its start
                // in property order.
                srcStream.Init(buffer);

                // Properties without an item attribute keep whatever the constructor set.
                contract = Activator.CreateInstance(contractType);

                //把所有Public属性枚举出来
                var propertyInfos = contractType.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (var propertyInfo in propertyInfos)
                {

                    //获取属性上的特性,如果这个特性继承自ContractItemInfoAttribute则进行序列化
                    var itemInfo = propertyInfo.GetCustomAttributes(true).FirstOrDefault(attr => attr.GetType().IsAssignableTo<ContractItemInfoAttribute>()) as ContractItemInfoAttribute;
                    if (itemInfo == null) continue;

                    #region 特性存在的成员
                    if (propertyInfo.PropertyType.IsArray)
                    {
                        //获取数组/集合的固定长度
                        var arrayAttribute = propertyInfo.GetCustomAttributes(true).FirstOrDefault(attr => attr.GetType().IsAssignableTo<ArrayAttribute>()) as ArrayAttribute;
                        // As on writing, the attribute's length fixes how many items are read,
                        // whatever the property held before.
                        if (arrayAttribute == null) throw new Exception($"数组/集合类型属性必须添加{typeof(ArrayAttribute).Name}特性");

                        var eleType = propertyInfo.PropertyType.GetElementType();
                        var propertyArray = propertyInfo.GetValue(contract) as Array;
                        // An array created by the contract's constructor is reused when its length
                        // matches ArrayAttribute; when it is null or has another length, a new
                        // array of the fixed length replaces it.
                        if (propertyArray == null || propertyArray.Length != arrayAttribute.Length)
                        {
                            /*  创建数组     */
                            propertyArray = Array.CreateInstance(eleType, arrayAttribute.Length);
                            propertyInfo.SetValue(contract, propertyArray);
                        }


                        switch (itemInfo)
                        {
                            #region  按位读取
                            case ItemByBitAttribute itemInBit:
                                {
                                    /*  按Bit读取数组      */
                                    var bitStream = DeserializerToBit(itemInBit, eleType, propertyInfo.Name, propertyArray, contractType, ref srcStream);
                                    //如果当前BIT块已经使用完,则自动定位下一个Word块的开头(仅当属性没有明确指定最后一个属性时)
                                    if (bitStream.Position == bitStream.Length || itemInBit.IsLastItem)
                                    {
                                        // The bit reader stepped back onto the last element it
                                        // read, so this moves past it only when that element's
                                        // bits are used up or IsLastItem is set; otherwise the
                                        // next bit property reads the same element.
                                        srcStream.Seek(1, SeekOrigin.Current);
                                    }
                                }
                                break;
                            #endregion
                            #region  按字节读取
                            default:
                                {
                                    /*  按Word读取数组      */
                                    for (int i = 0; i < arrayAttribute.Length; i++)
                                    {
                                        object value = null;
                                        switch (itemInfo)
                                        {
                                            case ItemByEleAttribute itemInWord:
                                                // Exactly arrayAttribute.Length items are read, each
                                                // taking the same number of elements.
                                                value = DeserializerToWord(itemInWord, eleType, propertyInfo.Name, contractType, ref srcStream);
                                                break;
                                            default:
                                                value = ParseContent(itemInfo, eleType, ref srcStream);
                                                break;
                                        }
                                        propertyArray.SetValue(value, i);
                                    }
                                }
                                break;
                                #endregion
                        }
                    }
                    else
                    {
                        object value = null;
                        switch (itemInfo)
                        {
                            case ItemByBitAttribute itemInBit:
                                {
                                    //如果当前BIT块已经使用完,则自动定位下一个Word块的开头(仅当属性没有明确指定最后一个属性时)
                                    var(value1, bitStream) = DeserializerToBit(itemInBit, propertyInfo.PropertyType, propertyInfo.Name, contractType, ref srcStream);
                                    if (bitStream.Position == bitStream.Length || itemInBit.IsLastItem)
                                    {
                                        srcStream.Seek(1, SeekOrigin.Current);
                                    }
                                    value = value1;
                                }
                                break;
                            case ItemByEleAttribute itemInWord:
                                value = DeserializerToWord(itemInWord, propertyInfo.PropertyType, propertyInfo.Name, contractType, ref srcStream);
                                break;
                            default:
                                value = ParseContent(itemInfo, propertyInfo.PropertyType, ref srcStream);
                                break;
                        }

                        // The value is set even when null, overwriting any default the constructor
                        // assigned.
                        propertyInfo.SetValue(contract, value);
                    }
                    #endregion
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError(new Exception($"反序列化异常", e), nameof(TryDeserialize));
                contract = null;
                throw new Exception($"反序列化异常", e);
            }
        }

        /// <summary>
        /// Reads one element as a bit stream, which advances srcStream by one, reads the value
        /// starting at bit Offset, then steps srcStream back so a following bit property re-reads
        /// the same element; throws when no element remains.
        /// </summary>
        private (object, TBitMemoryStream) DeserializerToBit(ItemByBitAttribute itemInBit, Type propertyType, string propertyName, Type contractType, ref TMemoryStream srcStream)
        {
            TBitMemoryStream srcBitStream;
            if (!srcStream.TryRead(out srcBitStream))
                throw new Exception($"反序列化失败:数据长度不足. {contractType.Name}.{contractType}");

            if (!(itemInBit is ISerializerItemByBit<TEle, TBitMemoryStream> serializerItemInBit))
                throw new Exception($"{itemInBit.GetType().Name}继承{typeof(ItemByBitAttribute).Name},但没有实现{typeof(ISerializerItemByBit<TEle, TBitMemoryStream>)}接口");

            /*  定位到起始位置  */
            srcBitStream.Seek(itemInBit.Offset, SeekOrigin.Begin);
            var value = serializerItemInBit.Deserializer(srcBitStream, contractType, propertyType, propertyName);
            /*  纠正定位到0,以便再次读取  */
            srcStream.Seek(-1, SeekOrigin.Current);
            return (value, srcBitStream);
        }

        /// <summary>
        /// Offset applies only to the first element, and later elements are read from bit 0. If
        /// each value takes one bit and an element holds 16, then 20 values at Offset 4 take bits
        /// 4-15 of the first element (12 values) and bits 0-7 of the second (8 values). The stream
        /// then steps back onto that second element, whose cursor at 8 is below 16, so the caller
        /// does not advance past it unless IsLastItem is set.
        /// </summary>
        private TBitMemoryStream DeserializerToBit(ItemByBitAttribute itemInBit, Type propertyType, string propertyName, Array array, Type contractType, ref TMemoryStream srcStream)
        {
            if (!(itemInBit is ISerializerItemByBit<TEle, TBitMemoryStream> serializerItemInBit))
                throw new Exception($"{itemInBit.GetType().Name}继承{typeof(ItemByBitAttribute).Name},但没有实现{typeof(ISerializerItemByBit<TEle, TBitMemoryStream>)}接口");
            TBitMemoryStream srcBitStream = default;

            int lengthCount = array.Length;
            int arrayIndex = 0;
            bool inFirstEle = true;
            while (lengthCount > 0)
            {
                // Each pass takes a new element from srcStream; running out before all items are
                // read throws.
                if (!srcStream.TryRead(out srcBitStream))
                    throw new Exception($"反序列化失败:数据长度不足. {contractType.Name}.{contractType}");
                
                if (inFirstEle)
                {
                    /*  定位到起始位置  */
                    srcBitStream.Seek(itemInBit.Offset, SeekOrigin.Begin);
                    inFirstEle = false;
                }
                while (srcBitStream.Position < srcBitStream.Length)
                {
                    // The inner loop stops inside an element once the array is full, leaving the
                    // bit cursor just after the last value read.
                    var value = serializerItemInBit.Deserializer(srcBitStream, contractType, propertyType, propertyName);
                    array.SetValue(value, arrayIndex++);
                    if (--lengthCount == 0) break;
                }
            }

            /*  纠正定位到0,以便再次读取  */
            srcStream.Seek(-1, SeekOrigin.Current);
            return srcBitStream;
        }

        /// <summary>
        /// Consumes DataSize elements for the value and then skips SpareSize, so DataSize 10 with
        /// SpareSize 2 uses 12 elements; the attribute does the conversion and is handed this
        /// serializer.
        /// </summary>
        private object DeserializerToWord(ItemByEleAttribute itemInWord, Type propertyType, string propertyName, Type contractType, ref TMemoryStream srcStream)
        {
            if (!(itemInWord is ISerializerItemInEle<TEle, TMemoryStream, TBitMemoryStream> serializerItemInWord))
                throw new Exception($"{itemInWord.GetType().Name}继承{typeof(ItemByEleAttribute).Name},但没有实现{typeof(ISerializerItemInEle<TEle, TMemoryStream, TBitMemoryStream>)}接口");

            var bytes = new TEle[itemInWord.DataSize];
            srcStream.Read(bytes, 0, bytes.Length);
            var value = serializerItemInWord.Deserializer(this, bytes, contractType, propertyType);

            srcStream.Seek(itemInWord.SpareSize, SeekOrigin.Current);
            return value;
        }

        /// <summary>
        /// Reads DataSize elements and deserializes them recursively as propertyType; the bool
        /// result is ignored because the recursive call throws on failure.
        /// </summary>
        private object ParseContent(ContractItemInfoAttribute contractItemInfo, Type propertyType, ref TMemoryStream srcStream)
        {
            var bytes = new TEle[contractItemInfo.DataSize];
            /*  新版是按照协议规定的长度直接读取  */
            srcStream.Read(bytes, 0, bytes.Length);
            TryDeserialize(bytes, propertyType, out object value);
            return value;
        }

        /// <summary>
        /// The callback passed to tagStream.Write receives a bit stream over one element, which is
        /// positioned at Offset, written and captured so the caller can check whether its bits are
        /// used up; the trailing Seek(-1) keeps the next bit property on that same element.
        /// </summary>
        private TBitMemoryStream SerializerToBit(ItemByBitAttribute itemInBit, object value, string propertyName, Type contractType, ref TMemoryStream tagStream)
        {
            if (!(itemInBit is ISerializerItemByBit<TEle, TBitMemoryStream> serializerItemInBit))
                throw new Exception($"{itemInBit.GetType().Name}继承{typeof(ItemByBitAttribute).Name},但没有实现{typeof(ISerializerItemByBit<TEle, TBitMemoryStream>)}接口");

            TBitMemoryStream bitMemoryStream = default;
            tagStream.Write(bitStream =>
            {
                /*  定位到起始位置  */
                bitStream.Seek(itemInBit.Offset, SeekOrigin.Begin);
                serializerItemInBit.Serializer(value, bitStream, contractType, propertyName);
                bitMemoryStream = bitStream;
            }
            );
            /*  纠正定位到0,以便再次写入  */
            tagStream.Seek(-1, SeekOrigin.Current);
            return bitMemoryStream;
        }

        /// <summary>
        /// Writes the items in array order across as many elements as needed, starting at Offset in
        /// the first element and at bit 0 in each later one; each Write call continues until its
        /// element's bits run out or the queue is empty.
        /// </summary>
        private TBitMemoryStream SerializerToBit(ItemByBitAttribute itemInBit, Array values, string propertyName, Type contractType, ref TMemoryStream tagStream)
        {
            if (!(itemInBit is ISerializerItemByBit<TEle, TBitMemoryStream> serializerItemInBit))
                throw new Exception($"{itemInBit.GetType().Name}继承{typeof(ItemByBitAttribute).Name},但没有实现{typeof(ISerializerItemByBit<TEle, TBitMemoryStream>)}接口");
            if (values == null)
                throw new Exception($"{itemInBit.GetType().Name}继承{typeof(ItemByBitAttribute).Name},但没有实现{typeof(ISerializerItemByBit<TEle, TBitMemoryStream>)}接口");

            TBitMemoryStream bitMemoryStream = default;
            // The queue carries the items not yet written from one Write callback to the next.
            Queue<object> valuesQueue = new Queue<object>();
            foreach (var item in values)
            {
                valuesQueue.Enqueue(item);
            }

            bool inFirstEle = true;
            while (valuesQueue.Count > 0)
            {
                tagStream.Write(bitStream =>
                {
                    if (inFirstEle)
                    {
                        /*  按bit的情况下仅第一次要定位到起始位置  */
                        bitStream.Seek(itemInBit.Offset, SeekOrigin.Begin);
                        inFirstEle = false;
                    }
                    while (bitStream.Position < bitStream.Length)
                    {
                        if (valuesQueue.Count > 0)
                        {
                            serializerItemInBit.Serializer(valuesQueue.Dequeue(), bitStream, contractType, propertyName);
                        }
                        else
                            break;
                    }
                    bitMemoryStream = bitStream;
                }
                );
            }

            /*  纠正定位到0,以便再次写入  */
            tagStream.Seek(-1, SeekOrigin.Current);
            return bitMemoryStream;
        }

        /// <summary>
        /// Writes through the attribute's own serializer, then appends SpareSize default elements;
        /// no padding up to DataSize is added here.
        /// </summary>
        private void SerializerToWord(ItemByEleAttribute itemInWordAttribute, object value, string propertyName, Type contractType, ref TMemoryStream tagStream)
        {
            if (!(itemInWordAttribute is ISerializerItemInEle<TEle, TMemoryStream, TBitMemoryStream> serializerItemInWord))
                throw new Exception($"{itemInWordAttribute.GetType().Name}继承{typeof(ItemByEleAttribute).Name},但没有实现{typeof(ISerializerItemInEle<TEle, TMemoryStream, TBitMemoryStream>)}接口");

            serializerItemInWord.Serializer(this, value, tagStream, contractType, propertyName);

            /*  结束符  */
            if (itemInWordAttribute.SpareSize > 0)
            {
                var endBytes = new TEle[itemInWordAttribute.SpareSize];
                tagStream.Write(endBytes, 0, endBytes.Length);
            }
        }

        /// <summary>
        /// Serializes a nested contract recursively and pads it with default elements up to
        /// DataSize, so DataSize 8 with 5 written elements adds 3; output longer than DataSize is
        /// written in full.
        /// </summary>
        private void FillContent(object value, ContractItemInfoAttribute contractItemInfo, ref TMemoryStream tagStream)
        {
            if (TrySerialize(value, out TEle[] contentData))
            {
                tagStream.Write(contentData, 0, contentData.Length);
                /*  填充字符存  */
                if (contractItemInfo.DataSize > contentData.Length)
                {
                    var fillArray = new TEle[contractItemInfo.DataSize - contentData.Length];
                    tagStream.Write(fillArray, 0, fillArray.Length);
                }
            }
        }

        #endregion

    }
}
