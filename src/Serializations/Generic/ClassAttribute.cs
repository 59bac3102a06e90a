/*
 * Contract item attribute that takes its data size from the constructor argument.
 */
namespace Garretor.Comms.Serializations.Generic;

/// <summary>
/// 自定义类型数据片
/// </summary>
public class ClassAttribute(int dataSize) : ContractItemInfoAttribute
{
    public override int DataSize { get; protected set; } = dataSize;
}
