using Garretor.Comms.Communicators.Addresses;
using Garretor.Comms.Heartbeats;
using Garretor.Comms.Serializations;
using System.Text;

namespace Garretor.Comms.Communicators
{
    /// <summary>
    /// Communicator的配置项.
    /// </summary>
    /// <typeparam name="TAddress">地址类型</typeparam>
    public class Config<TAddress>
    {
        /// <summary>
        /// 扫描<see cref="IgnoreRemoteStatusConfig"/>内操作时的循环间隔时间(毫秒).默认=10.
        /// </summary>
        public int RefreshCycle { get; set; } = 10;

        /// <summary>
        /// 编码<br/>
        /// 默认值=<see cref="Encoding.ASCII"/>
        /// </summary>
        public Encoding Encoding { get; set; } = Encoding.ASCII;

        /// <summary>
        /// 用于补达到固定长度时的填充字符.<br/>
        /// 默认值=空格
        /// </summary>
        public char PaddingChar { get; set; } = ' ';

        /// <summary>
        /// 连接时间的序列化方式(用于Set操作)
        /// </summary>
        public DateTimeSerializeType DateTimeSerializeType { get; set; } = DateTimeSerializeType.BCD;

        /// <summary>
        /// 当 <see cref="DateTimeSerializeType"/>为<see cref="DateTimeSerializeType.String"/>时,
        /// <see cref="DateTime"/>序列化为<see cref="string"/>时的格式<br/>
        /// 默认值="yyyyMMddHHmmss"
        /// </summary>
        public string DateTimeFormat { get; set; } = "yyyyMMddHHmmss";

        /// <summary>
        /// 读写接口授时设置
        /// </summary>
        public TimingSetting TimingSetting { get; set; } = new TimingSetting();

        /// <summary>
        /// 心跳<see cref="IHeartbeat"/>的配置
        /// </summary>
        public HeartbeatConfig<TAddress> HeartbeatConfig { get; set; } = new HeartbeatConfig<TAddress>();

        /// <summary>
        /// 当事件地址是非<see langword="bool"/>按位地址时,该配置项生效 <br/>
        /// 包含生成索引时是否包含0
        /// </summary>
        public bool IndexIncludeZero { get; set; } = false;

        /// <summary>
        /// 当<see langword="new"/>一个<see cref="Data.DataInput{TData, IContract}"/>时,
        /// 完成时是否自动清除该实例的数据(一般来说默认开启即可,除非有要维持一段时间控制的需求)
        /// </summary>
        public bool AutoClearDataInput { get; set; } = true;

        /// <summary>
        /// 当远程是Function时,带返回数据时,返回数据一次性被获取到时,是否自动清除.
        /// </summary>
        public bool AutoClearDataReturn { get; set; } = true;

        /// <summary>
        /// 当远程回应时的EventBitOff回应超时时,是否扫描.<br/>
        /// <see langword="true"/>=当操作的事件超时就不再扫描(速度优先,但是每个事件的CD时间会增加)<br/>
        /// <see langword="false"/>=直到操作的事件前被扫描则为止(默认值)
        /// </summary>
        public bool ScanNotCommandBitOffTimeout { get; set; } = false;

        /// <summary>
        /// 扫描远程事件通道的日志配置
        /// </summary>
        public ScanLogConfig<TAddress> ScanEventBitsLog { get; set; } = new ScanLogConfig<TAddress>();

        /// <summary>
        /// 扫描远程事件通道ACK的日志配置
        /// </summary>
        public ScanLogConfig<TAddress> ScanEventAcksLog { get; set; } = new ScanLogConfig<TAddress>();

        /// <summary>
        /// 忽略远程状态的操作配置项
        /// </summary>
        public IgnoreRemoteStatusConfig IgnoreRemoteStatus { get; set; } = new IgnoreRemoteStatusConfig();
    }

    /// <summary>
    /// Switches for performing operations without waiting on the remote side's status; each is off
    /// by default, and the scan over them runs every RefreshCycle milliseconds.
    /// </summary>
    public class IgnoreRemoteStatusConfig
    {
        /// <summary>
        /// 忽略远程状态,上报Direct的数据 <br/>
        /// </summary>
        public bool EnableDirectReport { get; set; } = false;

        /// <summary>
        /// 忽略远程状态,使用Index方式上报数据
        /// </summary>
        public bool EnableIndexReport { get; set; } = false;

        /// <summary>
        /// 忽略远程状态,使用不带返回值的Function方式执行操作
        /// </summary>
        public bool EnableHandshakeReport { get; set; } = false;
    }

    /// <summary>
    /// Per-channel log switch; the listed addresses must lie inside the addresses used by the
    /// packet operations, or no change on them will ever be seen.
    /// </summary>
    public class ScanLogConfig<TAddress>
    {
        /// <summary>
        /// 启用扫描事件地址的日志
        /// </summary>
        public bool Enable { get; set; } = false;

        /// <summary>
        /// 扫描事件地址的日志监控的地址<br/>
        /// 当<see cref="Enable"/> = 启用时 , 必需配置<see cref="Addresses"/>的地址范围包含于
        /// <see cref="ActionAddressPacket{TAddress}"/>等task操作调用所用的地址列表中.<br/>
        /// 当监控到该地址的值有变化时,会产生日志
        /// </summary>
        public TAddress[] Addresses { get; set; } = [];
    }


    /// <summary>
    /// 读写接口时钟配置
    /// </summary>
    public class TimingSetting
    {
        /// <summary>
        /// 对时的同步频率(毫秒).默认值=200.
        /// 设置为0时,关闭定时同步.
        /// </summary>
        public int TimeSpanSync { get; set; } = 200;

        /// <summary>
        /// 发送EventBitOn确认到Event的On返回,两个状态之间的超时时间(毫秒).默认值=4000.
        /// 设置为0时,不检查超时，所以最好不要这么做, 应该是保留一个合理的超时数值.
        /// </summary>
        public int TimoutEventAckOn { get; set; } = 4000;

        /// <summary>
        /// 复位EventBitOff确认到Event的Off返回,两个状态之间的超时时间(毫秒).默认值=4000.
        /// 设置为0时,不检查超时，所以最好不要这么做, 应该是保留一个合理的超时数值.
        /// </summary>
        public int TimoutEventBitOff { get; set; } = 4000;

        /// <summary>
        /// 一个命令完成之间(复位EventBit)之间的间隔时间(毫秒).
        /// 默认值=500.
        /// </summary>
        public int TimeSpanCD { get; set; } = 500;

        /// <summary>
        /// 同步索引单向=Index时,定时单向同步的时间间隔(毫秒).
        /// 设置为0时,关闭定时同步.
        /// </summary>
        public int IndexInterval { get; set; } = 4000;

        /// <summary>
        /// 当连接状态为<see cref="LinkState.Linking"/>时,
        /// 该状态下信号的检测频率.<br/>
        /// 默认值=200毫秒, 设置为0时,关闭检查
        /// </summary>
        public int TimeSpanSyncLinkSignal { get; set; } = 200;

        /// <summary>
        /// Every parameter has a default equal to the property initializer, so new TimingSetting()
        /// gives 200, 4000, 4000 and 500. IndexInterval and TimeSpanSyncLinkSignal are not set here
        /// and keep 4000 and 200.
        /// </summary>
        public TimingSetting(int timeoutSync = 200, int timoutEventAckOn = 4000
            , int timoutEventBitOff = 4000, int timeSpanCD = 500)
        {
            // A value of 0 turns periodic time sync off, as the property comment states.
            this.TimeSpanSync = timeoutSync;
            this.TimoutEventAckOn = timoutEventAckOn;
            this.TimoutEventBitOff = timoutEventBitOff;
            // The constructor runs after the property initializers, so these arguments override
            // the initializer values.
            this.TimeSpanCD = timeSpanCD;
        }
    }
}
