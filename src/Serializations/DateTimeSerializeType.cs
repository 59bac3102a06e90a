namespace Garretor.Comms.Serializations
{
    /// <summary>
    /// Selects how DateTime values are written for Set operations. The default is BCD.
    /// </summary>
    public enum DateTimeSerializeType
    {
        /// <summary>
        /// BCD方式, 例=250104198699<br/>
        /// Year Month Week Day Hour Minute Second
        /// </summary>
        BCD = 0,

        /// <summary>
        /// 字符串方式,例="250104198699"
        /// </summary>
        String = 1
    }
}
