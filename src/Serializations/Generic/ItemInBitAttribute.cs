/*
 * Base attribute for contract members stored as bit fields, keeping the bit offset, the bit count
 * as DataSize, and a flag marking the last item.
 */
namespace Garretor.Comms.Serializations.Generic
{
    public abstract class ItemInBitAttribute : ContractItemInfoAttribute
    {
        /// <summary>
        /// オフセット
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// メンバー項目サイズ
        /// </summary>
        public override int DataSize { get; protected set; }

        /// <summary>
        /// 最終項目フラグ
        /// </summary>
        public bool IsLastItem { get; set; } = false;


        public ItemInBitAttribute(int offset, int bitCount)
        {
            // bitCount is range-checked against a minimum of 0 before Offset and DataSize are
            // stored.
            System.Check.RangeMin(nameof(bitCount), bitCount, 0, false);
            this.Offset = offset;
            this.DataSize = bitCount;
        }
    }
}
