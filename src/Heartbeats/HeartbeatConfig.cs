namespace Garretor.Comms.Heartbeats
{
    /// <summary>
    /// 心跳的配置
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    public class HeartbeatConfig<TAddress>
    {
    }
}
