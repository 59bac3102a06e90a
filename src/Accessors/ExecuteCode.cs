/*
 * Codes carried by ExecuteResult. Each member has an explicit number, and Succeed is 0.
 */
namespace Garretor.Comms.Accessors
{
    /// <summary>
    /// 操作结果代码
    /// </summary>
    public enum ExecuteCode
    {
        Succeed = 0,
        CommError = 1,
        SerializerError = 2,
        DeserializerError = 3,
        RemoteHeartbeatTimeout = 4,
        TimoutEventAckOn = 5,
        Other = 6
    }
}
