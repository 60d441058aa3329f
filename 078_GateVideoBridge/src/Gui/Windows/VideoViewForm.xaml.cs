/*
 * Realtime viewer window bound to one channel id at a time. Its geometry is stored per channel in
 * the settings: it is loaded when the channel is set, falling back to centring on the primary
 * screen, and saved under the current channel id when the window closes. The viewer is disposed on
 * close.
 */
using System;
using System.Windows;
using Gardalor.GUI;
using Gardalor.GUI.TimeZones;
using Gate.VideoBridge.Common;
using Gate.Common;


namespace Gate.VideoBridge.Gui.Windows
{
    /// <summary>
    /// Interaction logic for VideoViewForm.xaml
    /// </summary>
    public partial class VideoViewForm
    {
        /// <summary>
        /// new Guid() equals Guid.Empty. Until SetRtChannel runs, UpdateWindowGeometry and the
        /// close handler use that empty id as the geometry key.
        /// </summary>
        private Guid _currentChannelId = new Guid();

        public VideoViewForm()
        {
            InitializeComponent();

            var timeZoneSettingsProvider = new DummyTimeZoneSettingsProvider();
            var initParams = new RtViewerInitParams(timeZoneSettingsProvider)
            {
            };
            RtViewer.Initialize(initParams);
        }

        /// <summary>
        /// WindowPresenterService reads this to find which per-channel list holds the window when
        /// it closes.
        /// </summary>
        public Guid CurrentChannelId
        {
            get { return _currentChannelId; }
        }

        public void SetRtChannel(Guid channelId, string channelName)
        {
            Title = channelName;
            _currentChannelId = channelId;
            LoadWindowGeometry(_currentChannelId);
            RtViewer.GoToChannel(_currentChannelId);
        }

        /// <summary>
        /// Reapplies whatever geometry is stored for the current channel, or recentres the window
        /// if none is stored.
        /// </summary>
        public void UpdateWindowGeometry()
        {
            LoadWindowGeometry(_currentChannelId);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            SaveCurrentWindowGeometry();
            RtViewer.Dispose();
        }

        /// <summary>
        /// A stored geometry for the channel wins. Otherwise the current Width and Height are
        /// centred; for example, Width 640 on a 1920-wide screen gives Left 640.
        /// </summary>
        private void LoadWindowGeometry(Guid channelId)
        {
            WindowGeometry geometry;
            if (GateVideoBridgeSettings.Instance.TryGetWindowGeometry(channelId, out geometry))
            {
                Top = geometry.Top;
                Left = geometry.Left;
                Width = geometry.Width;
                Height = geometry.Height;
            }
            else
            {
                Left = (SystemParameters.PrimaryScreenWidth - Width) / 2;
                Top = (SystemParameters.PrimaryScreenHeight - Height) / 2;
            }
        }

        private void SaveCurrentWindowGeometry()
        {
            var realTimeWindowGeometry = new WindowGeometry(Top, Left, Width, Height);
            GateVideoBridgeSettings.Instance.SetWindowGeometry(_currentChannelId, realTimeWindowGeometry);
        }
    }
}
