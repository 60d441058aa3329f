using System;
using System.Collections.Generic;
using Gardalor;

namespace Macroscop
{
    /// <summary>
    /// The log of a channel's synchronisation: a message is written when forced, or else at most once
    /// per interval for the same title, so a message repeated per frame doesn't flood the log.
    /// </summary>
    internal class SyncLogger
    {
        private readonly IMcLogger _logger;
        private readonly int _intervalMs;
        private readonly bool _debug;
        private readonly Dictionary<string, DateTime> _lastWritten = new Dictionary<string, DateTime>();

        public SyncLogger(string name, int intervalMs, bool debug)
        {
            _logger = AppLog.ForTag(name);
            _intervalMs = intervalMs;
            _debug = debug;
        }

        public void Write(string title, string details, bool force)
        {
            lock (_lastWritten)
            {
                DateTime last;
                if (!force && _lastWritten.TryGetValue(title, out last) && !DateBounds.IsProtectedTimeout(DateTime.UtcNow, last, _intervalMs, true))
                {
                    return;
                }
                _lastWritten[title] = DateTime.UtcNow;
            }
            string message = string.IsNullOrEmpty(details) ? title : title + " " + details;
            if (_debug)
            {
                _logger.LogDebug(message);
            }
            else
            {
                _logger.LogInfo(message);
            }
        }

        /// <summary>Forgets when messages were written, so the next of each is written.</summary>
        public void Reset()
        {
            lock (_lastWritten)
            {
                _lastWritten.Clear();
            }
        }
    }
}
