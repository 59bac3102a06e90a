/*
 * Holds a record whose named values live in dicBlockValues and whose wire layout is the ordered
 * listBlockDefines, each entry giving a name, a type string and a count. Deserialize walks the
 * defines in order, reads each one from a ShortMemoryStream and stores the result under its name.
 * The DynamicObject overrides then let callers read and assign those values as dynamic members.
 * The layout must be in place before Deserialize, which otherwise reads nothing, and the copy
 * helpers move layout, values or both between records.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Dynamic;

namespace Garretor.Comms.Contracts
{
    /// <summary>
    /// 动态数据结构类
    /// </summary>
    /// <remarks>支持创建Block保存数据,调用Block中数据</remarks>
    public class DynamicData : DynamicObject
    {
        /// <summary>
        /// 动态数据结构块单元 ->字典
        /// </summary>
        public IDictionary<string, object> dicBlockValues = new Dictionary<string, object>();

        /// <summary>
        /// 动态数据结构块
        /// </summary>
        public IList<DynamicDatumDefine> listBlockDefines = new List<DynamicDatumDefine>();

        /// <summary>
        /// 动态数据结构块名称
        /// </summary>
        public string BlockName = string.Empty;

        /// <summary>
        /// 动态数据结构块长度
        /// </summary>
        public int BlockCount { get { int count = 0; listBlockDefines.ForEach(x => { count += x.Count; }); return count; } }

        /// <summary>
        /// 实例化
        /// </summary>
        public DynamicData() { }

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="blockName">动态数据结构块名称</param>
        public DynamicData(string blockName) { this.BlockName = blockName; }

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="data"></param>
        public DynamicData(DynamicData data)
        {
            this.CopyFrom(data);
        }
        /// <summary>
        /// 动态数据结构块数据拷贝
        /// </summary>
        /// <param name="DynamicData"></param>
        public void CopyFrom(DynamicData DynamicData)
        { 
            // Both collections are rebuilt rather than assigned, so adding or removing keys or
            // defines later does not touch the source; the define objects and stored values
            // themselves stay shared, unlike AddDefinesFrom, which clones each define.
            this.BlockName = DynamicData.BlockName;
            this.dicBlockValues = new Dictionary<string, object>(DynamicData.dicBlockValues);
            this.listBlockDefines = new List<DynamicDatumDefine>(DynamicData.listBlockDefines); 
        }

        /// <summary>
        /// 动态数据结构块复制数据
        /// </summary>
        /// <param name="DynamicData"></param>
        public void CopyValuesFrom(DynamicData DynamicData)
        {
            // Only the name and values are taken; the existing listBlockDefines is kept, so a
            // record can keep its own layout while adopting another record's data.
            this.BlockName = DynamicData.BlockName;
            this.dicBlockValues = new Dictionary<string, object>(DynamicData.dicBlockValues);
        }

        /// <summary>
        /// 添加动态数据结构块结构定义
        /// </summary>
        /// <param name="DynamicData"></param>
        public void AddDefinesFrom(DynamicData DynamicData)
        {
            // A define is added only when no define with that Name exists yet, checked against the
            // growing list. For example, own [A] and source [A,B,B] give [A,B], and A keeps its
            // own Type and Count; added defines are fresh copies.
            DynamicData.listBlockDefines.ForEach(x => { if (listBlockDefines.Where(y => y.Name == x.Name).Count() == 0) listBlockDefines.Add(new DynamicDatumDefine(x)); });
        }

        /// <summary>
        /// 动态数据结构块数据相互对比
        /// </summary>
        /// <param name="DynamicData"></param>
        /// <returns></returns>
        public bool Equals(DynamicData DynamicData)
        {
            // This overload takes a DynamicData, so object.Equals(object) and hash-based
            // collections do not use it; only dicBlockValues is compared, not BlockName or the
            // defines.
            var result = false;
            if (DynamicData.dicBlockValues == null && dicBlockValues == null) result = true;
            else if (DynamicData.dicBlockValues.Count == 0 && dicBlockValues.Count == 0) result = true;
            else
            {
                // Equal counts are required, then every source key must exist here with the same
                // ToString() text, so values of different types can match, e.g. short 1 and string
                // "1".
                if (DynamicData.dicBlockValues.Count == dicBlockValues.Count)
                {
                    var sameValueKeyCount = 0; foreach (var key in DynamicData.dicBlockValues.Keys)
                    {
                        if (dicBlockValues.ContainsKey(key))
                        {
                            if (DynamicData.dicBlockValues[key].ToString() != dicBlockValues[key].ToString())
                            {
                                // The first mismatch ends the loop with sameValueKeyCount below
                                // the count, which makes the result false.
                                break;
                            }
                            else sameValueKeyCount++;
                        }
                        else
                        { break; }
                    }
                    result = DynamicData.dicBlockValues.Count == sameValueKeyCount;
                }
            }
            return result;
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="srcStream"></param>
        /// <returns></returns>
        public bool Deserialize(ShortMemoryStream srcStream)
        {
            // Returns false for a null stream or when a read throws; values read before the
            // exception stay in dicBlockValues.
            var result = false;
            try
            {
                if (srcStream != null)
                {
                    for (int i = 0; i < listBlockDefines.Count; i++)
                    {
                        var define = listBlockDefines[i];
                        switch (define.Type)
                        {
                            case "string":
                                // Only string uses define.Count; the numeric and bool types read a
                                // fixed width regardless of Count, although BlockCount still sums
                                // every Count.
                                dicBlockValues[define.Name] = srcStream.ReadString(define.Count);
                                break;
                            case "short":
                                var shortTemp = new short[1];
                                srcStream.Read(shortTemp, 0, 1);
                                dicBlockValues[define.Name] = shortTemp[0];
                                break;
                            case "ushort":
                                dicBlockValues[define.Name] = srcStream.ReadUInt16();
                                break;
                            case "int":
                                dicBlockValues[define.Name] = srcStream.ReadInt32();
                                break;
                            case "uint":
                                dicBlockValues[define.Name] = srcStream.ReadUInt32();
                                break;
                            case "long":
                                dicBlockValues[define.Name] = srcStream.ReadInt64();
                                break;
                            case "ulong":
                                // Four shorts are split with BitConverter in machine byte order
                                // and joined into eight bytes. On a little-endian machine the
                                // first short becomes the lowest 16 bits: shorts 1,0,0,0 give 1,
                                // and 0,1,0,0 give 65536.
                                byte[] bytes = new byte[8];
                                short[] shortTemps = new short[4];
                                srcStream.Read(shortTemps, 0, 4);
                                for (int j = 0; j < 4; j++)
                                {
                                    byte[] wordBytes = BitConverter.GetBytes(shortTemps[j]);
                                    bytes[j * 2] = wordBytes[0];
                                    bytes[j * 2 + 1] = wordBytes[1];
                                }
                                dicBlockValues[define.Name] = BitConverter.ToUInt64(bytes, 0);
                                break;
                            case "float":
                                dicBlockValues[define.Name] = srcStream.ReadSingle();
                                break;
                            case "bool":
                                var boolTemp = new short[1];
                                srcStream.Read(boolTemp, 0, 1);
                                // Any positive short gives true; zero and negative values give
                                // false.
                                dicBlockValues[define.Name] = boolTemp[0] > 0;
                                break;
                            default:
                                // An unknown type string reads nothing and stores nothing for that
                                // define; the loop moves on to the next define and the method
                                // still returns true.
                                Debug.WriteLine($"!!!!  上报事件{BlockName}的类型\"{define.Type}\"未定义，\"DataBlock\"反序列化异常!!!!");
                                break;
                        }
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"!!!!  上报事件{BlockName}反序列化异常!!!!{ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
            return result;
        }
        /// <summary>
        /// 指定属性值获取
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public object GetPropertyValue(string? propertyName)
        {
            object? result = null;
            try
            {
                // A missing key gives null; with the default Dictionary a null name throws
                // ArgumentNullException, which the empty catch also turns into null.
                if (dicBlockValues.ContainsKey(propertyName))
                    result = dicBlockValues[propertyName];
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// 指定属性值设置
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public bool SetPropertyValue(string propertyName, object value)
        { 
            bool result = false;
            try
            {
                // Adds the key or overwrites its value; the result is false only when the
                // dictionary throws, e.g. for a null name.
                if (dicBlockValues.ContainsKey(propertyName))
                {
                    dicBlockValues[propertyName] = value;
                    result = true;
                }
                else
                {
                    dicBlockValues.Add(propertyName, value);
                    result = true;

                }
            }
            catch
            {
            }
            return result;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object? result)
        {
            // Returning false when the value is absent or stored as null makes a dynamic read of
            // that member fail at run time rather than yield null.
            result = GetPropertyValue(binder.Name);
            return result != null;
        }

        public override bool TrySetMember(SetMemberBinder binder, object? value)
        {
            return SetPropertyValue(binder.Name, value);
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object?[]? args, out object? result)
        {
            // Calling a member like a method ignores the arguments and returns the stored value,
            // with the same null rule as TryGetMember.
            result = GetPropertyValue(binder.Name);
            return result != null;
        }
    }
}
