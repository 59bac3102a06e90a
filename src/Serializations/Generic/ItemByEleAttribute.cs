/*
 * Base attribute for fields measured in whole elements: DataSize is the element count of the
 * value, and SpareSize gives the trailing spare elements, which DefaultGenericSerializer skips on
 * reading and writes as defaults.
 */
using System;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// <see cref="IGenericSerializer{TEle,TMemoryStream,TBitMemoryStream}"/>按字节对项目位置进行标记
    /// 按字节操作的属性(适用于结构体/类的成员是字符串、整数等)
    /// </summary>
    public abstract class ItemByEleAttribute : ContractItemInfoAttribute
    {
        /// <summary>
        /// 字节数/字符个数
        /// </summary>
        public override int DataSize { get; protected set; }
        /// <summary>
        /// 后置的无效或用于填充的字节/字符数
        /// </summary>
        public int SpareSize { get; set; } = 0;

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="eleCount">字节数/字符个数</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public ItemByEleAttribute(int? eleCount)
        {
            // A null count leaves DataSize at 0.
            if (eleCount.HasValue)
            {
                Check.RangeMin(nameof(eleCount), eleCount.Value, 0);
                this.DataSize = eleCount.Value;
            }
        }
    }
}
