using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace System
{
    /// <summary>
    /// Extension methods the library calls on framework types. They live in namespace System, where
    /// their callers look for them.
    /// </summary>
    public static class CommonExtensions
    {
        /// <summary>
        /// True when <paramref name="source"/> is null or has no element.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
            => source == null || !source.Any();

        /// <summary>
        /// Whether a value of <paramref name="type"/> can be assigned to <typeparamref name="T"/>.
        /// </summary>
        public static bool IsAssignableTo<T>(this Type type)
            => type.IsAssignableTo(typeof(T));

        /// <summary>
        /// Runs <paramref name="action"/> on each element in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }

        /// <summary>
        /// Hands on to <see cref="ConcurrentDictionary{TKey, TValue}.GetOrAdd(TKey, Func{TKey, TValue})"/>
        /// with a factory that does not need the key.
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> valueFactory)
            => dictionary.GetOrAdd(key, _ => valueFactory());
    }
}
