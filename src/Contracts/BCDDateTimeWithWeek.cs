namespace Garretor.Comms.Contracts
{
    /// <summary>
    /// BCDTime二级制时间-YYMMDD HHmmss + 星期
    /// </summary>
    public class BCDDateTimeWithWeek : DateTimeContractBase
    {
    }
}
