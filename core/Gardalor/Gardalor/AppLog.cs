using System;
using System.Diagnostics;
using System.IO;

namespace Gardalor
{
    /// <summary>
    /// The program's log: one file per program under Logs beside the program (the folder can be set
    /// through the GARDALOR_LOG_DIR environment variable), named loggers by tag.
    /// </summary>
    public static class AppLog
    {
        private static readonly Lazy<McLogManager> _manager = new Lazy<McLogManager>(() =>
            new McLogManager(Path.Combine(
                Environment.GetEnvironmentVariable("GARDALOR_LOG_DIR") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"),
                Process.GetCurrentProcess().ProcessName + ".log")));

        public static IMcLogMgr Manager
        {
            get { return _manager.Value; }
        }

        /// <summary>Called when the program runs out of memory.</summary>
        public static Action OutOfMemoryHandler { get; set; }

        public static IMcLogger StartupLogger()
        {
            return Manager.GetLogger("Startup");
        }

        public static IMcLogger ForTag(string tag)
        {
            return Manager.GetLogger(tag);
        }

        public static void Info(string message)
        {
            Manager.LogInfo(message);
        }

        public static void Error(string message)
        {
            Manager.LogError(message);
        }

        /// <summary>Logs the exception; an OutOfMemoryException also calls OutOfMemoryHandler.</summary>
        public static void FireError(Exception exception, string message)
        {
            Manager.LogException(exception, message);
            if (exception is OutOfMemoryException)
            {
                OutOfMemoryHandler?.Invoke();
            }
        }

        public static void LogInfo(string message)
        {
            Manager.LogInfo(message);
        }

        public static void LogError(string message)
        {
            Manager.LogError(message);
        }

        public static void LogException(Exception exception, string message)
        {
            Manager.LogException(exception, message);
        }
    }
}
