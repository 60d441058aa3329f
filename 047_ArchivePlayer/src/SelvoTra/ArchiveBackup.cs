using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArchivePlayer;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

namespace SelvoTra
{
    /// <summary>
    /// Copies channels of the archive open over an interval into a new archive folder (the disk
    /// archive's own format: ArchiveLogicDrive.xml and files/), which the player opens like any other.
    /// </summary>
    internal static class ArchiveBackup
    {
        /// <summary>The frames copied (video and sound); each channel is read under the first archive type the archive lists it under.</summary>
        public static int Run(LocalArchive archive, IEnumerable<Guid> channelIds, DateTime fromTime, DateTime toTime, string targetFolder)
        {
            Directory.CreateDirectory(targetFolder);
            var config = new ArchiveConfig(string.Empty, Guid.NewGuid());
            var driveConfig = new ArchiveLogicDriveConfig(Path.Combine(targetFolder, "ArchiveLogicDrive.xml"), Guid.NewGuid(), LocalArchive.DefaultRingId, targetFolder) { ArchiveId = config.ArchiveId };
            driveConfig.Serialize();
            var backup = new ArchiveDriveSource(config);
            if (!backup.AddLogicDrive(driveConfig, 0, 0, false, true, false))
            {
                throw new IOException(targetFolder);
            }
            int count = 0;
            try
            {
                foreach (Guid channelId in channelIds)
                {
                    ArchiveChannelType channelType = Enum.GetValues(typeof(ArchiveChannelType)).Cast<ArchiveChannelType>()
                        .FirstOrDefault(type => archive.Index.GetChannels(type)?.Contains(channelId) == true);
                    string name = archive.Index.GetChannelName(channelId);
                    foreach (RawFrameWrapper frame in archive.ReadFrames(channelId, channelType, fromTime, true).TakeWhile(frame => frame.TimeStamp <= toTime))
                    {
                        if (backup.WriteFrame(channelId, name, frame))
                        {
                            count++;
                        }
                    }
                }
            }
            finally
            {
                backup.Stop(5000);
            }
            return count;
        }
    }
}
