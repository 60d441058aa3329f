/*
 * Hosts an archive viewer that shows one channel at a time. The constructor initializes
 * ArchiveViewer with a dummy time-zone provider and the intervals provider, applies the viewer
 * settings, and centres the window. Each channel switch reloads a single archive geometry shared
 * by all channels from the settings. Closing saves that geometry and disposes the viewer.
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
    /// Interaction logic for ArchiveVideoViewForm.xaml
    /// </summary>
    public partial class ArchiveVideoViewForm
    {
        public ArchiveVideoViewForm(VideoViewerSettings archiveViewerSettings, ArchiveIntervalsProvider archiveIntervalsProvider)
        {
            InitializeComponent();

            // Временного сдвига не будет, всё по UTC.
            var timeZoneSettingsProvider = new DummyTimeZoneSettingsProvider();
            var initParams = new ArchiveViewerInitParams(timeZoneSettingsProvider)
            {
                ArchiveIntervalsProvider = archiveIntervalsProvider
            };
            ArchiveViewer.Initialize(initParams);
            ArchiveViewer.ApplySettings(archiveViewerSettings);

            // Centring on the primary screen is only a starting position. For example, Width 800
            // on a 1920-wide screen gives Left 560. Once a stored geometry exists, SetChannel and
            // UpdateChannel overwrite it.
            Left = (SystemParameters.PrimaryScreenWidth - Width) / 2;
            Top = (SystemParameters.PrimaryScreenHeight - Height) / 2;
        }

        public void SetChannel(Guid channelId, string channelName, DateTime archiveStartTimeUtc)
        {
            LoadWindowGeometry();
            UpdateChannel(channelId, channelName, archiveStartTimeUtc);
        }

        /// <summary>
        /// Called directly to reuse an already open window, so the title, stored geometry and
        /// viewer position change without rebuilding the viewer.
        /// </summary>
        public void UpdateChannel(Guid channelId, string channelName, DateTime archiveStartTimeUtc)
        {
            Title = channelName;
            LoadWindowGeometry();
            ArchiveViewer.GoToChannel(channelId, archiveStartTimeUtc);
        }

        private void LoadWindowGeometry()
        {
            // This is one value for every channel, unlike the realtime window, which keeps
            // geometry per channel id. A null value leaves the current position unchanged.
            var geometry = GateVideoBridgeSettings.Instance.ArchiveWindowGeometry;
            if (geometry == null)
            {
                return;
            }

            Top = geometry.Top;
            Left = geometry.Left;
            Width = geometry.Width;
            Height = geometry.Height;
        }

        private void SaveCurrentWindowGeometry()
        {
            var geometry = new WindowGeometry(Top, Left, Width, Height);
            GateVideoBridgeSettings.Instance.ArchiveWindowGeometry = geometry;
        }

        /// <summary>
        /// Saving before Dispose records where the window was last placed, so the next archive
        /// window for any channel opens there.
        /// </summary>
        private void OnClosed(object sender, EventArgs e)
        {
            SaveCurrentWindowGeometry();
            ArchiveViewer.Dispose();
        }
    }
}
