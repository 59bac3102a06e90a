/*
 * Contract for producing the value that follows a given element.
 */
#nullable enable
namespace Garretor.Comms.Communicators.IncrementHandles
{
    public interface IIncrementHandle<TEle>
    {
        TEle Increment(TEle value);
    }
}
