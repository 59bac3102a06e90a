using System;

namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// <see cref="IGenericSerializer{TEle,TMemoryStream,TBitMemoryStream}"/>按BIT对项目位置进行标记。
    /// 按BIT操作的属性(适用于结构体/类的成员是布尔类型)
    /// </summary>
    public abstract class ItemByBitAttribute : ContractItemInfoAttribute
    {
        /// <summary>
        /// 起始位偏移
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// 位数
        /// </summary>
        public override int DataSize { get; protected set; }

        /// <summary>
        /// 此属性作为结构体/类的成员的最后一个属性
        /// </summary>
        public bool IsLastItem { get; set; } = false;

        /// <summary>
        /// 实例化
        /// </summary>
        /// <exception cref="Exception"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public ItemByBitAttribute(int offset, int bitCount)
        {
            // Only bitCount is range-checked; offset is stored as given and is applied when the
            // bit stream is positioned.
            Check.RangeMin(nameof(bitCount), bitCount, 0);
            this.Offset = offset; this.DataSize = bitCount;
        }
    }
}
