using System;
using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>
    /// A live video viewer: shows the channel its settings name, with the options applied to it.
    /// </summary>
    public class RtViewer : ContentControl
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
        }
    }
}
