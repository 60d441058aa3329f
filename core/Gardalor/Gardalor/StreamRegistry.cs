using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor
{
    /// <summary>
    /// Which clients watch which streams: each client's last keep-alive per stream. A stream is wanted
    /// while at least one client's entry is there; entries not renewed are dropped by age.
    /// </summary>
    public class StreamRegistry
    {
        private readonly object _sync = new object();
        private readonly Dictionary<ChannelDescriptor, Dictionary<Guid, DateTime>> _logs = new Dictionary<ChannelDescriptor, Dictionary<Guid, DateTime>>();

        /// <summary>The client watches the stream (again): its entry gets the current time.</summary>
        public void NotAccepted(ChannelDescriptor stream, Guid clientId)
        {
            lock (_sync)
            {
                Dictionary<Guid, DateTime> clients;
                if (!_logs.TryGetValue(stream, out clients))
                {
                    clients = new Dictionary<Guid, DateTime>();
                    _logs[stream] = clients;
                }
                clients[clientId] = DateTime.UtcNow;
            }
        }

        /// <summary>The client no longer watches the stream.</summary>
        public void Accepted(ChannelDescriptor stream, Guid clientId)
        {
            lock (_sync)
            {
                Dictionary<Guid, DateTime> clients;
                if (_logs.TryGetValue(stream, out clients))
                {
                    clients.Remove(clientId);
                    if (clients.Count == 0)
                    {
                        _logs.Remove(stream);
                    }
                }
            }
        }

        /// <summary>Nobody watches the stream any more.</summary>
        public void ClearItemFromLogs(ChannelDescriptor stream)
        {
            lock (_sync)
            {
                _logs.Remove(stream);
            }
        }

        /// <summary>Drops the entries last renewed before the given time (UTC).</summary>
        public void ClearOldLogs(DateTime olderThanUtc)
        {
            lock (_sync)
            {
                foreach (ChannelDescriptor stream in _logs.Keys.ToList())
                {
                    Dictionary<Guid, DateTime> clients = _logs[stream];
                    foreach (Guid clientId in clients.Where(entry => entry.Value < olderThanUtc).Select(entry => entry.Key).ToList())
                    {
                        clients.Remove(clientId);
                    }
                    if (clients.Count == 0)
                    {
                        _logs.Remove(stream);
                    }
                }
            }
        }

        /// <summary>The streams at least one client watches.</summary>
        public List<ChannelDescriptor> GetChannelsDescription()
        {
            lock (_sync)
            {
                return _logs.Keys.ToList();
            }
        }

        /// <summary>Logs how many clients watch each stream.</summary>
        public void CheckPublishedFramesDuration()
        {
            lock (_sync)
            {
                foreach (KeyValuePair<ChannelDescriptor, Dictionary<Guid, DateTime>> entry in _logs)
                {
                    AppLog.ForTag("Multicast").LogDebug(entry.Key + ": " + entry.Value.Count + " client(s)");
                }
            }
        }
    }
}
