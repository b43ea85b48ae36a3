using Microsoft.Extensions.Logging;
using MvvmCross;

namespace Solvonix.Core
{
    /// <summary>
    /// Static access to the log of the MvvmCross setup (its ILoggerFactory); the tag names the
    /// category. Nothing is written before the setup has registered a factory.
    /// </summary>
    public static class MvxLoggerWrapper
    {
        const string DefaultTag = "Solvonix";

        static Microsoft.Extensions.Logging.ILogger GetLogger(string tag)
        {
            if (Mvx.IoCProvider.TryResolve(out ILoggerFactory factory) && factory != null)
            {
                return factory.CreateLogger(tag ?? DefaultTag);
            }
            return null;
        }

        public static void Trace(string message) => TaggedTrace(DefaultTag, message);

        public static void Warning(string message) => TaggedWarning(DefaultTag, message);

        public static void Error(string message) => TaggedError(DefaultTag, message);

        public static void TaggedTrace(string tag, string message) => GetLogger(tag)?.LogTrace(message);

        public static void TaggedWarning(string tag, string message) => GetLogger(tag)?.LogWarning(message);

        public static void TaggedError(string tag, string message) => GetLogger(tag)?.LogError(message);
    }
}
