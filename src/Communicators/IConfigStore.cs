/*
 * Saves a TimingSetting; no method to read it back.
 */
namespace Garretor.Comms.Communicators
{
    public interface IConfigStore
    {
        void SaveTiming(TimingSetting timingSetting);
    }
}
