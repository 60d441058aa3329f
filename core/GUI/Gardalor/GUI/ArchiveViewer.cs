using System;
using System.Linq;
using System.Windows.Controls;
using Gardalor.Archiving;
using Gardalor.ClientServer;

namespace Gardalor.GUI
{
    /// <summary>
    /// An archive video viewer of one channel. GoToChannel plays the channel's archive from a time
    /// through the receiver its settings give and stops at the first video frame (the frames are not
    /// drawn: this viewer has no video renderer); LastVideoComingFrameTime is that frame's time.
    /// </summary>
    public class ArchiveViewer : ContentControl, IDisposable
    {
        private ArchiveFramesReceiverBase _receiver;

        public Guid ChannelId { get; set; }

        public ArchiveViewerSettings Settings { get; private set; }

        public ArchiveViewerInitParams InitParams { get; private set; }

        public DateTime LastVideoComingFrameTime { get; private set; }

        /// <summary>Takes the settings of an archive viewer (those of other viewers give it no receiver).</summary>
        public void ApplySettings(VideoViewerSettings settings)
        {
            Settings = settings as ArchiveViewerSettings;
        }

        public void Initialize(ArchiveViewerInitParams initParams)
        {
            InitParams = initParams;
        }

        public void GoToChannel(Guid channelId, DateTime time)
        {
            StopReceiver();
            ChannelId = channelId;
            InitParams?.SetChannelId(channelId);
            if (Settings?.FramesReceiverProvider == null)
            {
                return;
            }
            var distributor = new FramesDistributor();
            distributor.FramesReceived += received =>
            {
                if (received.frame != null && received.FrameType == FrameTypes.Video)
                {
                    LastVideoComingFrameTime = received.frame.FrameWithDepends.Last().TimeStamp;
                }
            };
            var start = new FrameLink(channelId, time, null);
            _receiver = Settings.FramesReceiverProvider.GetFramesReceiver(new ArchiveFramesReceiverParams(Guid.Empty, channelId, start,
                InitParams != null && InitParams.IsSoundReceivingEnabled ? start : null, Guid.NewGuid(), true, 1, false, false, false, false,
                SearchTypes.GeForward, false), distributor, 1);
            _receiver.Start();
        }

        public void ClearViewer()
        {
            StopReceiver();
            ChannelId = Guid.Empty;
            LastVideoComingFrameTime = default(DateTime);
        }

        public void Dispose()
        {
            StopReceiver();
        }

        private void StopReceiver()
        {
            _receiver?.Stop();
            _receiver = null;
        }
    }
}
