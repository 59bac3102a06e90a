using System;

namespace Garretor.Comms.Contracts
{
    /// <summary>
    /// DateTime通用契约类
    /// </summary>
    public abstract class DateTimeContractBase
    {
        /// <summary>
        /// 时间值(可空)
        /// </summary>
        public DateTime? Value { get; set; }
    }
}
