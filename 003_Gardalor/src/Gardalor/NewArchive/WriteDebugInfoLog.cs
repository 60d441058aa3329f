namespace Gardalor.NewArchive
{
    /// <summary>The steps of an archive repair, logged when the debug information is to be written.</summary>
    internal class WriteDebugInfoLog : IPathCleanup
    {
        private readonly IMcLogger _log;
        private readonly bool _writeDebugInfo;

        public WriteDebugInfoLog(IMcLogger log, bool writeDebugInfo)
        {
            _log = log;
            _writeDebugInfo = writeDebugInfo;
        }

        /// <summary>A step begins.</summary>
        public void LogStepStarted(string message) => Write(message);

        /// <summary>A step ended.</summary>
        public void LogStepEnded(string message) => Write(message);

        private void Write(string message)
        {
            if (_writeDebugInfo)
            {
                _log.LogInfo(message);
            }
        }
    }
}
