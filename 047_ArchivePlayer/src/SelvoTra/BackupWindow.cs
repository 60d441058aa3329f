using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ArchivePlayer;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using GUISDK;
using BackupStrings = Localization.Strings.SelvoTra.BackupWindow;

namespace SelvoTra
{
    /// <summary>
    /// Backs up channels of the archive open: the user picks the channels, the interval (local time) and
    /// the folder; ArchiveBackup copies them into a new archive there.
    /// </summary>
    internal class BackupWindow : Window
    {
        private const string TimeFormat = "dd.MM.yyyy HH:mm:ss";

        private readonly IUserInteractiveService _userInteractiveService;
        private readonly StackPanel _channels = new StackPanel();
        private readonly TextBox _fromTime = new TextBox();
        private readonly TextBox _toTime = new TextBox();
        private readonly TextBox _folder = new TextBox();
        private LocalArchive _archive;

        public BackupWindow(IFrameDecodingService frameDecodingService, ArchiveFramesReceiverFactory archiveFramesReceiverFabric, ICommonConfigReader commonConfigReader,
            IChannelsConfigReader channelsConfigReader, IMultiServerConfigReader multiServerConfigReader, IUserInteractiveService userInteractiveService,
            ITimeZoneSettingsProvider timeZoneSettingsProvider, IArchiveIntervalsProvider archiveIntervalsProvider)
        {
            _userInteractiveService = userInteractiveService;
            Title = BackupStrings.Title;
            Width = 420;
            SizeToContent = SizeToContent.Height;
            var browse = new Button { Content = BackupStrings.Browse, Margin = new Thickness(5, 0, 0, 0) };
            browse.Click += (sender, e) => Browse();
            var start = new Button { Content = BackupStrings.Start, Margin = new Thickness(0, 10, 0, 0) };
            start.Click += (sender, e) => Start();
            var folder = new DockPanel();
            DockPanel.SetDock(browse, Dock.Right);
            folder.Children.Add(browse);
            folder.Children.Add(_folder);
            Content = new StackPanel
            {
                Margin = new Thickness(10),
                Children =
                {
                    new TextBlock { Text = BackupStrings.Channels },
                    new ScrollViewer { Content = _channels, MaxHeight = 200 },
                    new TextBlock { Text = BackupStrings.FromTime },
                    _fromTime,
                    new TextBlock { Text = BackupStrings.ToTime },
                    _toTime,
                    new TextBlock { Text = BackupStrings.Folder },
                    folder,
                    start,
                },
            };
        }

        public void Initialize(LocalArchive archive, List<Guid> channelIds, DateTime fromTime, DateTime toTime)
        {
            _archive = archive;
            _channels.Children.Clear();
            foreach (Guid channelId in channelIds)
            {
                _channels.Children.Add(new CheckBox { Content = archive.Index.GetChannelName(channelId), Tag = channelId, IsChecked = true });
            }
            _fromTime.Text = fromTime.ToLocalTime().ToString(TimeFormat, CultureInfo.InvariantCulture);
            _toTime.Text = toTime.ToLocalTime().ToString(TimeFormat, CultureInfo.InvariantCulture);
        }

        private void Browse()
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _folder.Text = dialog.SelectedPath;
                }
            }
        }

        private void Start()
        {
            DateTime fromTime, toTime;
            List<Guid> channelIds = _channels.Children.OfType<CheckBox>().Where(box => box.IsChecked == true).Select(box => (Guid)box.Tag).ToList();
            if (!DateTime.TryParseExact(_fromTime.Text, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal, out fromTime)
                || !DateTime.TryParseExact(_toTime.Text, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal, out toTime))
            {
                _userInteractiveService.ShowError(BackupStrings.WrongTime);
                return;
            }
            if (channelIds.Count == 0)
            {
                _userInteractiveService.ShowError(BackupStrings.NoChannels);
                return;
            }
            if (string.IsNullOrWhiteSpace(_folder.Text))
            {
                _userInteractiveService.ShowError(BackupStrings.NoFolder);
                return;
            }
            try
            {
                int frames = ArchiveBackup.Run(_archive, channelIds, fromTime, toTime.AddSeconds(1), _folder.Text);
                _userInteractiveService.ShowInfo(string.Format(BackupStrings.Done, frames, _folder.Text));
                Close();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, "");
                _userInteractiveService.ShowError(string.Format(BackupStrings.Failed, ex.Message));
            }
        }
    }
}
