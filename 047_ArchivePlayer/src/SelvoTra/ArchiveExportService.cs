using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.Gui.Exporting;
using Gardalor.GUI;
using GUISDK;

namespace SelvoTra
{
    /// <summary>
    /// Exports each channel's archive from the time on to an AVI file the user picks: the frames come
    /// through the player's receiver factory (the archive open) and the exporter encodes them.
    /// </summary>
    internal class ArchiveExportService : IArchiveExportService
    {
        private readonly ArchiveFramesReceiverFactory _framesReceiverFactory;
        private readonly IChannelsConfigReader _channelsConfigReader;
        private readonly IMultiServerConfigReader _multiServerConfigReader;
        private readonly FrameDecodingService _frameDecodingService;
        private readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;
        private readonly IUserInteractiveService _userInteractiveService;

        public ArchiveExportService(ArchiveFramesReceiverFactory framesReceiverFactory, IChannelsConfigReader channelsConfigReader, IMultiServerConfigReader multiServerConfigReader,
            FrameDecodingService frameDecodingService, ITimeZoneSettingsProvider timeZoneSettingsProvider, IUserInteractiveService userInteractiveService)
        {
            _framesReceiverFactory = framesReceiverFactory;
            _channelsConfigReader = channelsConfigReader;
            _multiServerConfigReader = multiServerConfigReader;
            _frameDecodingService = frameDecodingService;
            _timeZoneSettingsProvider = timeZoneSettingsProvider;
            _userInteractiveService = userInteractiveService;
        }

        public void Export(DateTime fromTime, List<Guid> channelIds)
        {
            foreach (Guid channelId in channelIds)
            {
                using (var dialog = new SaveFileDialog { Filter = "AVI (*.avi)|*.avi", FileName = channelId.ToString("N") + ".avi" })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    _userInteractiveService.ShowInfo(ExportToFile(channelId, fromTime, DateBounds.MaxValue, dialog.FileName));
                }
            }
        }

        /// <summary>Writes the channel's video of the interval into the AVI file; says how it went.</summary>
        internal string ExportToFile(Guid channelId, DateTime fromTime, DateTime toTime, string path)
        {
            var editor = new ArchiveEditor(_framesReceiverFactory, _channelsConfigReader, _multiServerConfigReader, null);
            using (var exporter = new ArchiveExporter(_frameDecodingService, editor, _timeZoneSettingsProvider) { Format = "avi" })
            {
                var request = new ArchiveRequest(channelId, channelId.ToString("N"), false, RotationModes.None, Guid.Empty, false, TimeZoneInfo.Utc, new TimeInterval(fromTime, toTime));
                using (Stream video = exporter.Export(request, false, 0, true, false, false))
                {
                    if (video != null)
                    {
                        using (FileStream file = File.Create(path))
                        {
                            video.CopyTo(file);
                        }
                    }
                }
                return exporter.Result;
            }
        }
    }
}
