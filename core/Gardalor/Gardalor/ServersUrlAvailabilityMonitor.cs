using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Gardalor.Util;

namespace Gardalor
{
    /// <summary>
    /// Watches server addresses that could not be reached: every few seconds it tries each one (a TCP
    /// connection to its host and port), and an address that answers is no longer watched and is
    /// announced to the handlers. While an address is watched it counts as unavailable.
    /// </summary>
    public class ServersUrlAvailabilityMonitor : IDisposable
    {
        private const int CheckIntervalMs = 10000;
        private const int ConnectTimeoutMs = 3000;

        private readonly object _sync = new object();
        private readonly HashSet<string> _watchedUrls = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly Timer _timer;

        public ServersUrlAvailabilityMonitor()
        {
            _timer = new Timer(state => CheckWatchedUrls(), null, Timeout.Infinite, Timeout.Infinite);
        }

        private event Action<string> UrlAvailable;

        /// <summary>Whether the address is known to be unreachable (it is being watched).</summary>
        public bool IsUrlUnavailable(string url)
        {
            lock (_sync)
            {
                return !string.IsNullOrEmpty(url) && _watchedUrls.Contains(url);
            }
        }

        /// <summary>Starts watching an address until it answers.</summary>
        public void WatchUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            lock (_sync)
            {
                _watchedUrls.Add(url);
                _timer.Change(CheckIntervalMs, CheckIntervalMs);
            }
        }

        public void AddUrlAvailableHandler(Action<string> handler)
        {
            UrlAvailable += handler;
        }

        public void RemoveUrlAvailableHandler(Action<string> handler)
        {
            UrlAvailable -= handler;
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        private void CheckWatchedUrls()
        {
            List<string> urls;
            lock (_sync)
            {
                urls = _watchedUrls.ToList();
            }
            foreach (string url in urls.Where(IsReachable))
            {
                lock (_sync)
                {
                    _watchedUrls.Remove(url);
                    if (_watchedUrls.Count == 0)
                    {
                        _timer.Change(Timeout.Infinite, Timeout.Infinite);
                    }
                }
                UrlAvailable?.Invoke(url);
            }
        }

        private static bool IsReachable(string url)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    return client.ConnectAsync(url.GetHostFromUrl(), url.GetPortFromUrl(80)).Wait(ConnectTimeoutMs) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
