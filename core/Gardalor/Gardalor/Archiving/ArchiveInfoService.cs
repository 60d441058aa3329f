using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding.Requests.Server.ArchiveInfo;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;

namespace Gardalor.Archiving
{
    /// <summary>
    /// Keeps in touch with the servers of the current common config: every ten seconds it asks each
    /// server about its archive (keeping the last answer per server) and, for each server, keeps a
    /// receiver of the server's system events running. Stop ends both.
    /// </summary>
    public class ArchiveInfoService : IMultiServerManager, IService
    {
        private readonly ConcurrentDictionary<Guid, object> _archiveInfos = new ConcurrentDictionary<Guid, object>();
        private readonly Dictionary<Guid, ServerSystemEventsSubscriber> _eventsSubscribers = new Dictionary<Guid, ServerSystemEventsSubscriber>();
        private Func<CommonConfig> _getCommonConfig;
        private IArchiveInfoRequestCreator _requestCreator;
        private ThreadArgs _thread;

        public Guid ClientId { get; private set; }

        public void Start(Guid clientId, Func<CommonConfig> getCommonConfig, IArchiveInfoRequestCreator archiveInfoRequestCreator)
        {
            ClientId = clientId;
            _getCommonConfig = getCommonConfig;
            _requestCreator = archiveInfoRequestCreator;
            _thread = ThreadWrapper.Run(Work, "ArchiveInfoService", ThreadPriority.BelowNormal, ThreadUtils.ThreadMaxStackSize);
        }

        public void Stop()
        {
            _thread?.Cancel();
            lock (_eventsSubscribers)
            {
                foreach (ServerSystemEventsSubscriber subscriber in _eventsSubscribers.Values)
                {
                    subscriber.Stop();
                }
                _eventsSubscribers.Clear();
            }
        }

        /// <summary>The last answer of each server to the archive info request, by server id.</summary>
        public IReadOnlyDictionary<Guid, object> GetArchiveInfos()
        {
            return new Dictionary<Guid, object>(_archiveInfos);
        }

        /// <summary>The answers that are archive server infos, by server id.</summary>
        public Dictionary<Guid, ArchiveServerInfo> GetArchiveServerInfos()
        {
            return _archiveInfos.Where(info => info.Value is ArchiveServerInfo).ToDictionary(info => info.Key, info => (ArchiveServerInfo)info.Value);
        }

        /// <summary>The URLs of the servers of the current common config.</summary>
        public List<ServerUrls> GetServersUrls()
        {
            NetworkProtocol protocol = NetworkProtocolSettings.GetProtocol();
            return _getCommonConfig == null ? new List<ServerUrls>() : _getCommonConfig().Servers.Select(s => s.GetServerUrls(protocol)).ToList();
        }

        private void Work(ThreadArgs threadArgs)
        {
            while (threadArgs.IsNotCanceled)
            {
                try
                {
                    Poll();
                }
                catch (Exception ex)
                {
                    ErrorLogger.LogException(ex, "Archive info of the servers was not received");
                }
                ThreadUtils.SleepSmart(10000);
            }
        }

        private void Poll()
        {
            NetworkProtocol protocol = NetworkProtocolSettings.GetProtocol();
            foreach (SecServer server in _getCommonConfig().Servers)
            {
                ServerUrls urls = server.GetServerUrls(protocol);
                lock (_eventsSubscribers)
                {
                    if (!_eventsSubscribers.ContainsKey(server.Id))
                    {
                        var subscriber = new ServerSystemEventsSubscriber(urls);
                        _eventsSubscribers.Add(server.Id, subscriber);
                        subscriber.Start();
                    }
                }
                try
                {
                    _archiveInfos[server.Id] = ArchiveConnection.ExecuteRequest(_requestCreator.CreateRequest(urls, AuthInfo.GetCurrent()));
                }
                catch (Exception ex)
                {
                    object removed;
                    _archiveInfos.TryRemove(server.Id, out removed);
                    ErrorLogger.GetLogger("ArchiveInfoService").LogDebugException(ex, "No archive info from " + urls);
                }
            }
        }
    }
}
