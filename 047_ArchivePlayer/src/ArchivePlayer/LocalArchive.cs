using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArchiveChannelSDK;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace ArchivePlayer
{
    /// <summary>
    /// The archive folders the player opened, read only: archive files of the old format (each drive's
    /// "files" folder, through the disk archive, wherever the drive's folder now is) and recordings of
    /// the new format (each drive's "media" folder, LocalNewArchive). Index lists their channels and
    /// files; a channel is read from both, in time order.
    /// </summary>
    public class LocalArchive : ArchiveDriveSource, IArchiveReader
    {
        /// <summary>The ring the player puts every drive it opens in.</summary>
        public static readonly Guid DefaultRingId = new Guid("9b1f4c2e-7a3d-4e85-b6c0-2d8e5f1a7c93");

        private LocalNewArchive _newArchive = new LocalNewArchive(Enumerable.Empty<string>(), null);

        public LocalArchive(ArchiveConfig archiveConfig, bool isRecording, ArchiveConfig settings, IFrameDecodingService frameDecodingService, ICommonConfigReader commonConfigReader)
            : base(archiveConfig)
        {
            Index = new LocalArchiveIndex(this);
        }

        public LocalArchiveIndex Index { get; }

        public void AddRing(Guid ringId, bool isDefault)
        {
            Index.AddRing(ringId);
        }

        /// <summary>Adds the drive whose ArchiveLogicDrive.xml was read, from the folder the file is in.</summary>
        public new bool AddLogicDrive(ArchiveLogicDriveConfig driveConfig, long minFreeSpace, long maxArchiveSize, bool isCreate, bool enableDatabase, bool duplicate)
        {
            driveConfig.ArchiveBaseDirectory = Path.GetDirectoryName(driveConfig.FileName);
            return base.AddLogicDrive(driveConfig, minFreeSpace, maxArchiveSize, isCreate, enableDatabase, duplicate);
        }

        public bool AddFile(string fileName, Guid fileId, Guid ringId, Guid logicDriveId, bool isCreate, bool isMain, long? fileSize, ArchiveFileHeader header)
        {
            return AddFile(fileName, fileId, logicDriveId, fileSize, header);
        }

        /// <summary>Besides the settings, opens the recordings of the new format in the drives' "media" folders.</summary>
        public override void InitializeNewArchive(ArchiveConfig archiveConfig, List<ArchiveDriveSettings> drives, IHoleSizeProvider holeSizeProvider, long fileSizeLimit, bool isReadOnly, bool hasOldArchive)
        {
            base.InitializeNewArchive(archiveConfig, drives, holeSizeProvider, fileSizeLimit, isReadOnly, hasOldArchive);
            _newArchive = new LocalNewArchive(drives.Select(drive => Path.Combine(drive.DriveName, drive.Path, "media")), holeSizeProvider);
        }

        public LocalNewArchive GetNewArchive()
        {
            return _newArchive;
        }

        /// <summary>The channels of the new format with their names as the old format's files give them (else the id).</summary>
        public Dictionary<Guid, string> GetNewArchiveChannelNames()
        {
            var names = new Dictionary<Guid, string>();
            foreach (NewArchiveChannel channel in _newArchive.GetChannels())
            {
                string name = GetChannelName(channel.SrcId);
                names[channel.SrcId] = string.IsNullOrEmpty(name) ? channel.SrcId.ToString("N") : name;
            }
            return names;
        }

        public IEnumerable<RawFrameWrapper> ReadFrames(Guid channelId, ArchiveChannelType channelType, DateTime fromTime, bool sound)
        {
            using (IEnumerator<RawFrameWrapper> oldFrames = ReadFrames(channelId, fromTime, sound, channelType).GetEnumerator())
            using (IEnumerator<RawFrameWrapper> newFrames = _newArchive.ReadFrames(channelId, channelType, fromTime, sound).GetEnumerator())
            {
                bool hasOld = oldFrames.MoveNext(), hasNew = newFrames.MoveNext();
                while (hasOld || hasNew)
                {
                    if (hasOld && (!hasNew || oldFrames.Current.TimeStamp <= newFrames.Current.TimeStamp))
                    {
                        yield return oldFrames.Current;
                        hasOld = oldFrames.MoveNext();
                    }
                    else
                    {
                        yield return newFrames.Current;
                        hasNew = newFrames.MoveNext();
                    }
                }
            }
        }
    }
}
