using System;
using System.Threading.Tasks;

namespace Garretor.Comms.Accessors
{
    /// <summary>
    ///  通讯地址读取器
    /// </summary>
    public interface IAreaAccessor<TAddress, TEle>
    {
        /// <summary>
        ///  重置区域
        /// </summary>
        ExecuteResult Reset(TAddress address, int count, TEle value);


        /// <summary>
        /// 重置区域
        /// </summary>
        Task<ExecuteResult> ResetAsync(TAddress address, int count, TEle value);

    }


    /// <summary>
    ///  离散量读取器
    /// </summary>
    public interface IBAreaAccessor<TAddress> : IAreaAccessor<TAddress, Boolean>
    {
        /// <summary>
        /// 读取离散量
        /// </summary>
        ExecuteResult<bool> ReadBool(TAddress address);

        /// <summary>
        /// 读取离散量
        /// </summary>
        Task<ExecuteResult<bool>> ReadBoolAsync(TAddress address);

        /// <summary>
        /// 读取离散量
        /// </summary>
        ExecuteResult<bool[]> ReadBools(TAddress address, int count = 1);

        /// <summary>
        /// 读取离散量
        /// </summary>
        Task<ExecuteResult<bool[]>> ReadBoolsAsync(TAddress address, int count = 1);

        /// <summary>
        /// 写入离散量
        /// </summary>
        ExecuteResult WriteBool(TAddress address, bool value);

        /// <summary>
        /// 写入离散量
        /// </summary>
        Task<ExecuteResult> WriteBoolAsync(TAddress address, bool value);

        /// <summary>
        /// 写入离散量
        /// </summary>
        ExecuteResult WriteBools(TAddress address, params bool[] values);

        /// <summary>
        /// 写入离散量
        /// </summary>
        Task<ExecuteResult> WriteBoolsAsync(TAddress address, params bool[] values);

    }



    /// <summary>
    /// 字读写器
    /// </summary>
    public interface IWAreaAccessor<TAddress, TEle> : IAreaAccessor<TAddress, TEle>
    {

        /// <summary>
        /// 读取一个字
        /// </summary>
        ExecuteResult<TEle> ReadShort(TAddress address);

        /// <summary>
        /// 读取一个字
        /// </summary>
        Task<ExecuteResult<TEle>> ReadShortAsync(TAddress address);

        /// <summary>
        /// 写入一个字
        /// </summary>
        ExecuteResult WriteShort(TAddress address, TEle value);

        /// <summary>
        /// 写入一个字
        /// </summary>
        Task<ExecuteResult> WriteShortAsync(TAddress address, TEle value);


        /// <summary>
        /// 读取多个字
        /// </summary>
        ExecuteResult<TEle[]> ReadData(TAddress address, int count);

        /// <summary>
        /// 读取多个字
        /// </summary>
        Task<ExecuteResult<TEle[]>> ReadDataAsync(TAddress address, int count);

        /// <summary>
        /// 写入多个字
        /// </summary>
        ExecuteResult WriteData(TAddress address, ArraySegment<TEle> data);

        /// <summary>
        /// 写入多个字
        /// </summary>
        Task<ExecuteResult> WriteDataAsync(TAddress address, ArraySegment<TEle> data);


        /// <summary>
        /// 读取字符串
        /// </summary>
        /// <param name="isTrimEnd">是否尾截取</param>
        /// <param name="trimChar">截取的字符</param>
        ExecuteResult<string> ReadString(TAddress address, int count, bool isTrimEnd = true, char trimChar = ' ');

        /// <summary>
        /// 读取字符串
        /// </summary>
        /// <param name="isTrimEnd">是否尾截取</param>
        /// <param name="trimChar">截取的字符</param>
        Task<ExecuteResult<string>> ReadStringAsync(TAddress address, int count, bool isTrimEnd = true, char trimChar = ' ');

        /// <summary>
        /// 写入字符串
        /// </summary>
        /// <param name="paddingChar">填充的字符</param>
        ExecuteResult WriteString(TAddress address, string str, int? count = null, char paddingChar = ' ');

        /// <summary>
        /// 写入字符串
        /// </summary>
        /// <param name="paddingChar">填充的字符</param>
        Task<ExecuteResult> WriteStringAsync(TAddress address, string str, int? count = null, char paddingChar = ' ');


    }
}
