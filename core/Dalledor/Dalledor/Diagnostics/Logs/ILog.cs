using System;

namespace Dalledor.Diagnostics.Logs
{
    /// <summary>A named log.</summary>
    public interface ILog
    {
        string Name { get; }

        void Debug(string message, Exception exception = null);

        void DebugFormat(string format, params object[] args);

        void Info(string message, Exception exception = null);

        void Warn(string message, Exception exception = null);

        void Error(string message, Exception exception = null);
    }
}
