using System;

namespace Gardalor
{
    /// <summary>
    /// A named logger of <see cref="McLogManager"/>.
    /// </summary>
    public sealed class McLogger : IMcLogger
    {
        private readonly McLogManager _manager;

        public McLogger(McLogManager manager, string name)
        {
            _manager = manager;
            Name = name;
        }

        public string Name { get; }

        public void LogInfo(string message)
        {
            _manager.Write("INFO", Name, message);
        }

        public void LogDebug(string message)
        {
            _manager.Write("DEBUG", Name, message);
        }

        public void LogError(string message)
        {
            _manager.Write("ERROR", Name, message);
        }

        public void LogException(Exception exception, string message)
        {
            _manager.Write("ERROR", Name, message + Environment.NewLine + exception);
        }

        public void LogInfoException(Exception exception, string message)
        {
            _manager.Write("INFO", Name, message + Environment.NewLine + exception);
        }

        public void LogDebugException(Exception exception, string message)
        {
            _manager.Write("DEBUG", Name, message + Environment.NewLine + exception);
        }
    }
}
