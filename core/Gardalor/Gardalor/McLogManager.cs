using System;
using System.IO;
using System.Text;

namespace Gardalor
{
    /// <summary>
    /// The log writer: every named logger appends lines to one file,
    /// "yyyy-MM-dd HH:mm:ss.fff LEVEL [name] message". Without a file it writes to standard error.
    /// </summary>
    public sealed class McLogManager : IMcLogMgr
    {
        private readonly object _sync = new object();
        private readonly string _filePath;

        public McLogManager(string filePath)
        {
            _filePath = filePath;
            if (!string.IsNullOrEmpty(filePath))
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
                Directory.CreateDirectory(folder);
            }
        }

        public IMcLogger GetLogger(string name)
        {
            return new McLogger(this, name);
        }

        /// <summary>All the program's loggers write to its one log, so opening a named log is getting its logger.</summary>
        public IMcLogger CreateLogger(string name)
        {
            return GetLogger(name);
        }

        public void LogInfo(string message)
        {
            Write("INFO", "Main", message);
        }

        public void LogDebug(string message)
        {
            Write("DEBUG", "Main", message);
        }

        public void LogError(string message)
        {
            Write("ERROR", "Main", message);
        }

        public void LogException(Exception exception, string message)
        {
            Write("ERROR", "Main", message + Environment.NewLine + exception);
        }

        public void LogInfoException(Exception exception, string message)
        {
            Write("INFO", "Main", message + Environment.NewLine + exception);
        }

        public void LogDebugException(Exception exception, string message)
        {
            Write("DEBUG", "Main", message + Environment.NewLine + exception);
        }

        internal void Write(string level, string name, string message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} [{2}] {3}", DateTime.Now, level, name, message);
            lock (_sync)
            {
                if (string.IsNullOrEmpty(_filePath))
                {
                    Console.Error.WriteLine(line);
                }
                else
                {
                    File.AppendAllText(_filePath, line + Environment.NewLine, Encoding.UTF8);
                }
            }
        }
    }
}
