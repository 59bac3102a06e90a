/*
 * Exposes a read-only Length; implementers decide its value.
 */
namespace Garretor.Comms.Serializations
{
    public interface ISpecialDeserializer
    {
        public int Length { get; }
    }
}
