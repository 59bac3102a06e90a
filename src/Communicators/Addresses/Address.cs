/*
 * Wraps an address value with a HasValue flag. The flag becomes true once a value is given,
 * through either the constructor or the setter, and nothing resets it. Implicit conversions in
 * both directions let a raw address stand where an Address<T> is expected.
 */
namespace Garretor.Comms.Communicators.Addresses
{
    public class Address<T>
    {
        private T _value;

        public T Value
        {
            get => _value;
            set
            {
                _value = value;
                HasValue = true;
            }
        }

        public bool HasValue { get; private set; }

        public Address() { }

        public Address(T value)
        {
            _value = value;
            HasValue = true;
        }

        static public implicit operator Address<T>(T value)
            => new Address<T>(value);

        static public implicit operator T(Address<T> address)
            => address.Value;

        public override string ToString()
        {
            return Value.ToString();
        }

        public override int GetHashCode()
        {
            return Value?.GetHashCode() ?? 0;
        }

        public override bool Equals(object obj)
        {
            // Equality and hashing look only at Value and ignore HasValue. An empty Address
            // therefore equals one explicitly set to default(T).
            return obj is Address<T> other && Equals(Value, other.Value);
        }
    }
}
