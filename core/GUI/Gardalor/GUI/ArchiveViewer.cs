using System;
using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>
    /// An archive video viewer of one channel, from a moment on (the frames themselves are not drawn:
    /// the renderer is not rebuilt).
    /// </summary>
    public class ArchiveViewer : ContentControl, IDisposable
    {
        public Guid ChannelId { get; set; }

        public ArchiveViewerInitParams InitParams { get; private set; }

        public VideoViewerSettings Settings { get; private set; }

        /// <summary>The moment (UTC) the viewer plays from.</summary>
        public DateTime Position { get; private set; }

        public void Initialize(ArchiveViewerInitParams initParams)
        {
            InitParams = initParams;
        }

        public void ApplySettings(VideoViewerSettings settings)
        {
            Settings = settings;
        }

        public void GoToChannel(Guid channelId, DateTime timeUtc)
        {
            ChannelId = channelId;
            Position = timeUtc;
        }

        public void Dispose()
        {
            Settings = null;
        }
    }
}
