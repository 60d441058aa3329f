using System;
using System.Collections.Generic;
using Gardalor;

namespace Common
{
    /// <summary>
    /// A logger that writes one message at most once per period: a message repeated within the
    /// period (a server polled while it is off, say) is dropped until the period has passed.
    /// </summary>
    public class ShrinkLogger
    {
        private readonly IMcLogger _logger;
        private readonly TimeSpan _period;
        private readonly bool _countDropped;
        private readonly Dictionary<string, DateTime> _lastWritten = new Dictionary<string, DateTime>();
        private readonly Dictionary<string, int> _dropped = new Dictionary<string, int>();

        /// <param name="name">The log's name.</param>
        /// <param name="periodMs">How long a message is not written again, in milliseconds.</param>
        /// <param name="countDropped">Whether a message written again tells how often it was dropped.</param>
        public ShrinkLogger(string name, int periodMs, bool countDropped)
        {
            _logger = LoggerFactory.GetLogger(name);
            _period = TimeSpan.FromMilliseconds(periodMs);
            _countDropped = countDropped;
        }

        /// <summary>Writes the message and its details, unless the same message was written within the period.</summary>
        public void LogError(string message, string details, bool withStackTrace)
        {
            string text;
            lock (_lastWritten)
            {
                var now = DateTime.UtcNow;
                if (_lastWritten.TryGetValue(message, out DateTime last) && now - last < _period)
                {
                    _dropped[message] = (_dropped.TryGetValue(message, out int count) ? count : 0) + 1;
                    return;
                }
                _lastWritten[message] = now;
                text = message + " " + details;
                if (_countDropped && _dropped.TryGetValue(message, out int dropped))
                {
                    text += " (repeated " + dropped + " times)";
                }
                _dropped.Remove(message);
            }
            if (withStackTrace)
            {
                text += Environment.NewLine + Environment.StackTrace;
            }
            _logger.LogError(text);
        }
    }
}
