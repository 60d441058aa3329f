/*
 * A WCF service instance that receives camera descriptions (server address, port and camera index)
 * together with an observer process id. It maps each description to a channel id, optionally
 * stores a corrected window geometry, and then opens realtime or archive windows. Several realtime
 * windows per channel are tracked in a dictionary of lists, while at most one archive form is kept
 * and reused while visible. Every window is passed with the process id to
 * WindowClosingSynchronizer, and window creation and tracking run inside
 * Invoking.InvokeIfRequired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.TimeZones;
using Gate.VideoBridge.Common;
using Gate.VideoBridge.Gui.Windows;
using Localization.Strings.Plugins.Integration.Gate;

using GUISDK.Helpers;
using Gardalor.RealTimeFrameProviding;
using Gate.Common;
using System.ServiceModel;


namespace Gate.VideoBridge.Services
{
    // Выполнение через Dispatcher нужно для создания не отдельного потока (STA),
    // а использования главного потока приложения в виде GeteVideoBridge.dll,
    // чтобы окна не зависали.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class WindowPresenterService : WindowPresenterApp.IWindowPresenterProgram
    {
        /// <summary>
        /// Maps a channel id to its open realtime windows. The closing handler removes windows but
        /// leaves the key, so a list can become empty and stays until CloseAllWindows clears the
        /// dictionary.
        /// </summary>
        private readonly Dictionary<Guid, List<VideoViewForm>> _channelToActiveRealTimeWindows =
            new Dictionary<Guid, List<VideoViewForm>>();

        /// <summary>
        /// The only archive form reference; it is replaced whenever a new form is built because the
        /// previous one is not visible.
        /// </summary>
        private ArchiveVideoViewForm _archiveVideoViewForm;

        private readonly RtChannelsProvider _rtChannelsProvider;

        private readonly ArchiveFramesReceiverFactory _archiveFramesReceiverFabric;
        private readonly ArchiveIntervalsProvider _archiveIntervalsProvider;

        private readonly IChannelsConfigReader _channelsConfigReader;
        private readonly IMultiServerConfigReader _multiServerConfigReader;

        private readonly WindowClosingSynchronizer _windowClosingSynchronizer = new WindowClosingSynchronizer();
        private readonly WindowGeometryCorrector _windowGeometryCorrector = new WindowGeometryCorrector();

        public WindowPresenterService(RtChannelsProvider rtChannelsProvider, ArchiveFramesReceiverFactory archiveFramesReceiverFabric, IChannelsConfigReader channelsConfigReader, IMultiServerConfigReader multiServerConfigReader, ArchiveIntervalsProvider archiveIntervalsProvider)
        {
            _rtChannelsProvider = rtChannelsProvider;
            _archiveFramesReceiverFabric = archiveFramesReceiverFabric;
            _channelsConfigReader = channelsConfigReader;
            _multiServerConfigReader = multiServerConfigReader;
            _archiveIntervalsProvider = archiveIntervalsProvider;
        }

        /// <summary>
        /// An unknown server or camera index returns silently after a debug log. A supplied
        /// geometry is corrected and stored for the channel before the window opens, so
        /// VideoViewForm.SetRtChannel finds it through TryGetWindowGeometry. Exceptions are logged
        /// with the camera details and not rethrown.
        /// </summary>
        public void ShowRealTimeWindow(WindowGeometry windowGeometry, CameraInfo cameraInfo, int observerProcessId)
        {
            try
            {
                Guid channelId;
                if (!TryGetChannelId(cameraInfo, out channelId))
                {
                    return;
                }

                if (windowGeometry != null)
                {
                    var correctedGeometry = _windowGeometryCorrector.GetAccurateWindowGeometry(windowGeometry);
                    GateVideoBridgeSettings.Instance.SetWindowGeometry(channelId, correctedGeometry);
                }

                ShowRealTimeWindow(channelId, observerProcessId);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, string.Format("Error while trying to show a realtime video window. Server={0}, Port={1}, Camera index={2}.", cameraInfo.ServerAddress, cameraInfo.ServerPort, cameraInfo.CameraIndex));
            }
        }

        /// <summary>
        /// Every call creates a new window, even if the channel already has one. The window goes
        /// into the list under channelId, and SetRtChannel gives it the same id as
        /// CurrentChannelId, which is what the closing handler uses to find it again.
        /// </summary>
        public void ShowRealTimeWindow(Guid channelId, int observerProcessId)
        {
            Invoking.InvokeIfRequired(() =>
            {
                VideoViewForm videoViewForm = new VideoViewForm();
                videoViewForm.Closing += OnRealTimeWindowClosing;
                List<VideoViewForm> channelWindows;
                if (!_channelToActiveRealTimeWindows.TryGetValue(channelId, out channelWindows))
                {
                    channelWindows = new List<VideoViewForm>();
                    _channelToActiveRealTimeWindows.Add(channelId, channelWindows);
                }
                channelWindows.Add(videoViewForm);

                _windowClosingSynchronizer.SynchronizeClosing(videoViewForm, observerProcessId);
                var channel = _rtChannelsProvider.GetRealTimeCameraChannel(channelId);
                videoViewForm.SetRtChannel(channelId, channel.Name);
                videoViewForm.Show();
            });
        }

        /// <summary>
        /// Unlike the realtime path, the corrected geometry replaces the single shared
        /// ArchiveWindowGeometry rather than a per-channel entry.
        /// </summary>
        public void ShowArchiveWindow(WindowGeometry windowGeometry, CameraInfo cameraInfo,
            DateTime archiveStartTimeUtc, int observerProcessId)
        {
            try
            {
                Guid channelId;
                if (!TryGetChannelId(cameraInfo, out channelId))
                {
                    return;
                }

                if (windowGeometry != null)
                {
                    var correctedGeometry = _windowGeometryCorrector.GetAccurateWindowGeometry(windowGeometry);
                    GateVideoBridgeSettings.Instance.ArchiveWindowGeometry = correctedGeometry;
                }

                ShowArchiveWindowInternal(channelId, archiveStartTimeUtc, observerProcessId);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, string.Format("Error while trying to show an archive video window. Server={0}, Port={1}, Camera index={2}.", cameraInfo.ServerAddress, cameraInfo.ServerPort, cameraInfo.CameraIndex));
            }
        }

        public void CloseAllWindows()
        {
            Invoking.InvokeIfRequired(() =>
            {
                _archiveVideoViewForm?.Close();

                // The windows are copied first because Close raises Closing, whose handler removes
                // entries from these very lists. Enumerating a List while it changes would throw
                // InvalidOperationException.
                var realtimeWindows = new List<VideoViewForm>();
                foreach (var windows in _channelToActiveRealTimeWindows.Values)
                {
                    realtimeWindows.AddRange(windows);
                }

                foreach (var window in realtimeWindows)
                {
                    window.Close();
                }

                _channelToActiveRealTimeWindows.Clear();
            });
        }

        /// <summary>
        /// The server lookup only decides whether to go on; the channel id comes from CameraIndexes
        /// alone. With {A→3, B→5} and CameraIndex 5, the result is B. If an index appears more than
        /// once, First returns the first match in dictionary enumeration order.
        /// </summary>
        private bool TryGetChannelId(CameraInfo cameraInfo, out Guid channelId)
        {
            channelId = default(Guid);

            var server = ClientConfigs.ClientCmnConfig.GetServer(cameraInfo.ServerAddress, cameraInfo.ServerPort);
            if (server == null)
            {
                Logger.Debug($"Could not handle a message from Observer. A server {cameraInfo.ServerAddress}:{cameraInfo.ServerPort} is not found in a configuration.");
                return false;
            }

            var indexCameraId = GateVideoBridgeSettings.Instance.CameraIndexes;
            if (!indexCameraId.ContainsValue(cameraInfo.CameraIndex))
            {
                Logger.Debug($"Could not handle a message from Observer. A server {cameraInfo.ServerAddress}:{cameraInfo.ServerPort} does not contain a channel #{cameraInfo.CameraIndex}.");
                return false;
            }

            channelId = indexCameraId.First(cameraIdIndexPair => cameraIdIndexPair.Value == cameraInfo.CameraIndex).Key;
            return true;
        }

        /// <summary>
        /// The handler detaches itself so a window is handled once. A window whose channel key is
        /// missing is simply ignored.
        /// </summary>
        private void OnRealTimeWindowClosing(object sender, CancelEventArgs e)
        {
            var videoViewForm = (VideoViewForm)sender;
            videoViewForm.Closing -= OnRealTimeWindowClosing;

            List<VideoViewForm> channelWindows;
            if (_channelToActiveRealTimeWindows.TryGetValue(videoViewForm.CurrentChannelId, out channelWindows))
            {
                channelWindows.Remove(videoViewForm);
            }
        }

        private void ShowArchiveWindowInternal(Guid channelId, DateTime archiveStartTimeUtc, int observerProcessId)
        {
            Invoking.InvokeIfRequired(() =>
            {
                var channel = _rtChannelsProvider.GetRealTimeCameraChannel(channelId);
                // A closed or hidden previous form fails IsVisible, so a fresh one is built. A
                // visible form is tied to the new observer process id, switched to the channel,
                // restored from minimized and brought to the front.
                if (_archiveVideoViewForm != null && _archiveVideoViewForm.IsVisible)
                {
                    _windowClosingSynchronizer.SynchronizeClosing(_archiveVideoViewForm, observerProcessId);
                    _archiveVideoViewForm.UpdateChannel(channelId, channel.Name, archiveStartTimeUtc);
                    _archiveVideoViewForm.WindowState = WindowState.Normal;
                    _archiveVideoViewForm.Activate();
                }
                else
                {
                    var viewerSettings = new ViewerConnectionSettings(_archiveFramesReceiverFabric,
                        _channelsConfigReader, _multiServerConfigReader, null, null);
                    var archiveViewerSettings = new ArchiveViewerSettings(viewerSettings, _archiveIntervalsProvider);
                    _archiveVideoViewForm = new ArchiveVideoViewForm(archiveViewerSettings, _archiveIntervalsProvider);
                    _windowClosingSynchronizer.SynchronizeClosing(_archiveVideoViewForm, observerProcessId);
                    _archiveVideoViewForm.SetChannel(channelId, channel.Name, archiveStartTimeUtc);
                    _archiveVideoViewForm.Show();
                }
            });
        }
    }
}
