using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Garretor.Logging
{
    /// <summary>
    /// Gives typed loggers to the library's classes, handing on to a Microsoft
    /// <see cref="ILoggerFactory"/>. An application sets <see cref="Instance"/> to route them.
    /// </summary>
    public class LoggerFactory
    {
        private readonly ILoggerFactory _loggerFactory;

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="loggerFactory">the factory the loggers come from</param>
        public LoggerFactory(ILoggerFactory loggerFactory)
        {
            _loggerFactory = loggerFactory;
        }

        /// <summary>
        /// The factory in use; by default its loggers write nowhere.
        /// </summary>
        public static LoggerFactory Instance { get; set; } = new LoggerFactory(NullLoggerFactory.Instance);

        /// <summary>
        /// A logger whose category is <typeparamref name="T"/>.
        /// </summary>
        public ILogger<T> CreateLogger<T>() => _loggerFactory.CreateLogger<T>();
    }
}
