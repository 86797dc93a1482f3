// Stand-in for UnityEngine.Debug (Unity engine, not available here): the console. Log and
// LogWarning print only when the environment variable UNITY_LOG is 1 (Log to stdout, LogWarning to
// stderr); LogError and LogException always print to stderr, and LogException also raises
// EngineLoop.ExceptionLogged. Every message reaches Application.logMessageReceived.
using System;

namespace UnityEngine
{
    /// <summary>The kind of a logged message.</summary>
    public enum LogType { Error, Assert, Warning, Log, Exception }

    /// <summary>Writes to the console.</summary>
    public static class Debug
    {
        private static bool Verbose { get { return Environment.GetEnvironmentVariable("UNITY_LOG") == "1"; } }

        private static string Text(object a_message) { return a_message == null ? "Null" : a_message.ToString(); }

        public static void Log(object message) { Application.RaiseLogMessage(Text(message), LogType.Log); if (Verbose) Console.Out.WriteLine(Text(message)); }

        public static void Log(object message, Object context) { Log(message); }

        public static void LogFormat(string format, params object[] args) { if (Verbose) Log(string.Format(format, args)); }

        public static void LogWarning(object message) { Application.RaiseLogMessage(Text(message), LogType.Warning); if (Verbose) Console.Error.WriteLine("Warning: " + Text(message)); }

        public static void LogWarning(object message, Object context) { LogWarning(message); }

        public static void LogWarningFormat(string format, params object[] args) { if (Verbose) LogWarning(string.Format(format, args)); }

        public static void LogError(object message) { Application.RaiseLogMessage(Text(message), LogType.Error); Console.Error.WriteLine("Error: " + Text(message)); }

        public static void LogError(object message, Object context) { LogError(message); }

        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }

        /// <summary>Prints the exception to stderr and raises EngineLoop.ExceptionLogged.</summary>
        public static void LogException(Exception exception)
        {
            Application.RaiseLogMessage(exception.Message, LogType.Exception);
            Console.Error.WriteLine("Exception: " + exception);
            EngineLoop.RaiseExceptionLogged(exception);
        }

        public static void LogException(Exception exception, Object context) { LogException(exception); }
    }
}
