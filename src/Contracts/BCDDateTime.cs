namespace Garretor.Comms.Contracts
{
    /// <summary>
    /// BCDTime二级制时间-YYYYMMDD HHmmss
    /// </summary>
    public class BCDDateTime : DateTimeContractBase
    {
    }
}
