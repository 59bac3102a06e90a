/*
 * Lists the item encodings a member can use: bit- or word-packed booleans and integers,
 * fixed-width numbers, strings, dates, nested classes and spare items.
 */
namespace Garretor.Comms.Serializations.Generic
{
    /// <summary>
    /// 型定義
    /// </summary>
    public enum ItemType
    {
        BooleanInBit,
        BooleanInWord,
        Int16,
        UInt16,
        Int32,
        UInt32,
        Int64,
        UInt64,
        IntegerInBit,
        IntegerInWord,
        UIntegerInBit,
        UIntegerInWord,
        Single,
        Double,
        String,
        DateTime,
        Class,
        SpareItem,
        SpareItemInBit,
    }
}
