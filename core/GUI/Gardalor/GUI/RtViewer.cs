using System;
using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>
    /// A live video viewer: shows the channel its settings name, with the options applied to it.
    /// </summary>
    public class RtViewer : ContentControl, IDisposable
    {
        public RtViewerInitParams InitParams { get; private set; }

        public RtViewerSettings Settings { get; private set; } = new RtViewerSettings();

        public Guid ChannelId { get; private set; }

        public bool AreSelectedElementsShown { get; private set; }

        public void Initialize(RtViewerInitParams initParams)
        {
            InitParams = initParams;
            ToolTip = initParams.ChannelName;
        }

        public void ApplySettings(RtViewerSettings settings)
        {
            Settings = settings;
        }

        public void ShowSelectedElements(bool show)
        {
            AreSelectedElementsShown = show;
        }

        public void GoToChannel(Guid channelId)
        {
            ChannelId = channelId;
            if (VideoInitParams != null)
            {
                VideoInitParams.ChannelId = channelId;
            }

            CurChannel = channelId == Guid.Empty
                ? null
                : VideoViewerInitParamsDependencyInjector.Instance?.Get<Gardalor.RealTimeFrameProviding.IRtChannelsProvider>()?.GetRealTimeCameraChannel(channelId);
        }

        /// <summary>The settings the viewer shows its channel with (video viewers of every kind).</summary>
        public VideoViewerInitParams VideoInitParams { get; private set; }

        public void Initialize(VideoViewerInitParams initParams)
        {
            VideoInitParams = initParams;
            InitParams = initParams as RtViewerInitParams;
        }

        /// <summary>The running channel the viewer shows, or null.</summary>
        public Gardalor.RealTimeFrameProviding.RealTimeCameraChannel CurChannel { get; private set; }

        public VideoViewerState State { get; private set; } = new VideoViewerState();

        public void ApplyState(VideoViewerState state)
        {
            State = state;
        }

        public VideoFrameViewer VideoFrameViewer { get; } = new VideoFrameViewer();

        /// <summary>Sets the volume of the channel's sound (0 to 100).</summary>
        public void VolumeSliderOnValueChanged(double volume)
        {
            State.Config.ChannelConfig.SoundPlayer.Volume = (int)volume;
        }

        /// <summary>The keys a PTZ camera is steered with while the viewer has the keyboard.</summary>
        public void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        public void OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        public void Dispose()
        {
            GoToChannel(Guid.Empty);
        }
    }
}
