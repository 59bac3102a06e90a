namespace Garretor.Comms.Contracts
{
    /// <summary>
    /// String时间-YYYYMMDD HHmmss
    /// </summary>
    public class StringDateTime : DateTimeContractBase
    {
    }
}
