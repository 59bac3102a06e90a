/*
 * Base attribute for contract members sized in elements, keeping the element count as DataSize and
 * a spare size that defaults to 0.
 */
namespace Garretor.Comms.Serializations.Generic
{
    public abstract class ItemInEleAttribute : ContractItemInfoAttribute
    {
        /// <summary>
        /// メンバー項目サイズ
        /// </summary>
        public override int DataSize { get; protected set; }

        /// <summary>
        /// 空きサイズ
        /// </summary>
        public int SpareSize { get; set; } = 0;

        
        /// <param name="eleCount">サイズなら可変長コレクションのため設定しない</param>
        public ItemInEleAttribute(int? eleCount)
        {

            //コレクション/サイズの場合、要素数は0以上
            if (eleCount != null)
            {
                // When eleCount is null, this check and the assignment are skipped, so DataSize
                // keeps the int default of 0.
                System.Check.RangeMin(nameof(eleCount), eleCount.Value, 0, false);
                //DataSizeは要素数
                this.DataSize = eleCount.Value;
            }

        }
    }
}
