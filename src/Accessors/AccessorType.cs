/*
 * Marks an access as a read or a write, numbered 0 and 1.
 */
namespace Garretor.Comms.Accessors
{
    /// <summary>
    /// 存取操作的类型
    /// </summary>
    public enum AccessorType
    {
        Read = 0,
        Write = 1
    }
}
