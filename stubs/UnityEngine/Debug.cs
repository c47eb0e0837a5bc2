// Stand-in for the Unity engine (UnityEngine): logging through Debug.logger.logHandler.
using System;

namespace UnityEngine
{
    public enum LogType { Error, Log, Exception }

    public interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);
        void LogException(Exception exception, Object context);
    }

    public class Logger
    {
        public ILogHandler logHandler;
    }

    public static class Debug
    {
        internal static readonly ILogHandler defaultHandler = new ConsoleLogHandler();
        public static Logger logger { get; } = new Logger { logHandler = defaultHandler };
        /// <summary>
        /// Fixed at true in this stub, where Unity gives false in a player built without the
        /// development option.
        /// </summary>
        public static bool isDebugBuild => true;

        public static void Log(object message) => logger.logHandler.LogFormat(LogType.Log, null, "{0}", message);
        public static void LogError(object message) => logger.logHandler.LogFormat(LogType.Error, null, "{0}", message);
        public static void LogException(Exception exception) => logger.logHandler.LogException(exception, null);

        // Logs go to standard output, errors and exceptions to standard error.
        class ConsoleLogHandler : ILogHandler
        {
            public void LogFormat(LogType logType, Object context, string format, params object[] args) =>
                (logType == LogType.Log ? Console.Out : Console.Error).WriteLine(format, args);
            public void LogException(Exception exception, Object context) => Console.Error.WriteLine(exception);
        }
    }
}
