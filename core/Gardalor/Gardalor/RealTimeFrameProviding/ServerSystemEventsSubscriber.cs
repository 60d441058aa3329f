using System;
using System.Collections.Generic;
using System.Threading;
using Gardalor.ClientServer;
using Gardalor.Util;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Receives the system events of one server: while started it keeps a SystemEventsRequest open to
    /// the server (reconnecting after a break) and raises SystemEventCame for each event of the selected
    /// types. Every started subscriber is listed by GetInstances.
    /// </summary>
    public class ServerSystemEventsSubscriber
    {
        private static readonly List<ServerSystemEventsSubscriber> Instances = new List<ServerSystemEventsSubscriber>();
        private readonly ServerUrls _serverUrls;
        private volatile SelectedItems<Guid> _selectedItems = SelectedItems<Guid>.CreateNothing();
        private ThreadArgs _thread;

        public ServerSystemEventsSubscriber(ServerUrls serverUrls)
        {
            _serverUrls = serverUrls;
        }

        public event NewChannelEventEventHandler SystemEventCame;

        public static IReadOnlyList<ServerSystemEventsSubscriber> GetInstances()
        {
            lock (Instances)
            {
                return Instances.ToArray();
            }
        }

        public void SetSelectedItems(SelectedItems<Guid> selectedItems)
        {
            _selectedItems = selectedItems;
        }

        public void Start()
        {
            lock (Instances)
            {
                Instances.Add(this);
            }
            _thread = ThreadWrapper.Run(Receive, "ServerSystemEventsSubscriber", ThreadPriority.Normal, ThreadUtils.ThreadMaxStackSize);
        }

        public void Stop()
        {
            lock (Instances)
            {
                Instances.Remove(this);
            }
            _thread?.Cancel();
        }

        private void Receive(ThreadArgs threadArgs)
        {
            while (threadArgs.IsNotCanceled)
            {
                try
                {
                    using (var connection = new ArchiveConnection(new SystemEventsRequest(_serverUrls, AuthInfo.GetCurrent())))
                    {
                        object received;
                        while (threadArgs.IsNotCanceled && (received = connection.ReceiveObject()) != null)
                        {
                            var coreEvent = received as CoreEvent;
                            if (coreEvent != null && _selectedItems.IsSelected(coreEvent.RawEvent.GetType().GUID))
                            {
                                SystemEventCame?.Invoke(this, new NewChannelEventEventArgs(coreEvent));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.GetLogger("SystemEvents").LogDebugException(ex, "System events of " + _serverUrls + " broke off");
                }
                ThreadUtils.SleepSmart(1000);
            }
        }
    }
}
