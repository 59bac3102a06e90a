namespace System
{
    /// <summary>
    /// Argument checks shared by the library's constructors. It lives in namespace System, where
    /// its callers look for it.
    /// </summary>
    public static class Check
    {
        /// <summary>
        /// Throws <see cref="ArgumentNullException"/> when <paramref name="value"/> is null;
        /// otherwise returns it. Callable as an extension method.
        /// </summary>
        public static T NotNull<T>(this T value, string parameterName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }
            return value;
        }

        /// <summary>
        /// Throws <see cref="ArgumentException"/> when <paramref name="value"/> is null, empty or
        /// white space; otherwise returns it.
        /// </summary>
        public static string NotNullOrWhiteSpace(string value, string parameterName)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException($"{parameterName}不能为空.", parameterName);
            }
            return value;
        }

        /// <summary>
        /// Throws <see cref="ArgumentOutOfRangeException"/> when <paramref name="value"/> is below
        /// <paramref name="minimum"/>, or equal to it when <paramref name="exclusive"/> is set.
        /// </summary>
        public static int RangeMin(string parameterName, int value, int minimum, bool exclusive = false)
        {
            if (exclusive ? value <= minimum : value < minimum)
            {
                throw new ArgumentOutOfRangeException(parameterName, value, $"{parameterName}不能小于{minimum}.");
            }
            return value;
        }
    }
}
