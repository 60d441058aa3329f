using System;
using System.Collections.Generic;
using Gardalor;

/// <summary>
/// Logs a service's failures, each kind (its key) at most once per period, so a failure that repeats
/// (a lost connection tried again and again) does not flood the log.
/// </summary>
internal class ServiceExceptionLogger
{
    private readonly IMcLogger _logger;
    private readonly int _periodMs;
    private readonly Dictionary<string, DateTime> _lastLogged = new Dictionary<string, DateTime>();

    public ServiceExceptionLogger(string loggerName, int periodMs, bool isWarning)
    {
        _logger = LoggerFactory.GetLogger(loggerName);
        _periodMs = periodMs;
    }

    public void AddException(string key, Exception exception, string message, bool isWarning)
    {
        lock (_lastLogged)
        {
            DateTime last;
            if (_lastLogged.TryGetValue(key, out last) && (DateTime.UtcNow - last).TotalMilliseconds < _periodMs)
            {
                return;
            }
            _lastLogged[key] = DateTime.UtcNow;
        }
        _logger.LogException(exception, message);
    }
}
