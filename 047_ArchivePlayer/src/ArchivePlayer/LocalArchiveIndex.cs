using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Archiving;

namespace ArchivePlayer
{
    /// <summary>
    /// What the player knows of the archive it opened: the channels listed (name and archive type), the
    /// rings, and the archive files of the old format with the times their headers give.
    /// </summary>
    public class LocalArchiveIndex
    {
        private readonly LocalArchive _archive;
        private readonly HashSet<Guid> _rings = new HashSet<Guid>();
        private readonly Dictionary<Guid, string> _channelNames = new Dictionary<Guid, string>();
        private readonly Dictionary<ArchiveChannelType, List<Guid>> _channelsByType = new Dictionary<ArchiveChannelType, List<Guid>>();
        private readonly Dictionary<Tuple<Guid, FrameTypes>, DateTime> _lastFrames = new Dictionary<Tuple<Guid, FrameTypes>, DateTime>();

        public LocalArchiveIndex(LocalArchive archive)
        {
            _archive = archive;
        }

        public void AddRing(Guid ringId)
        {
            _rings.Add(ringId);
        }

        public void AddChannel(Guid channelId, string name, ArchiveChannelType channelType)
        {
            if (!_channelNames.ContainsKey(channelId) || string.IsNullOrEmpty(_channelNames[channelId]))
            {
                _channelNames[channelId] = name;
            }
            List<Guid> channels;
            if (!_channelsByType.TryGetValue(channelType, out channels))
            {
                _channelsByType[channelType] = channels = new List<Guid>();
            }
            if (!channels.Contains(channelId))
            {
                channels.Add(channelId);
            }
        }

        /// <summary>The channels listed under the archive type (null when none is).</summary>
        public List<Guid> GetChannels(ArchiveChannelType channelType)
        {
            List<Guid> channels;
            return _channelsByType.TryGetValue(channelType, out channels) ? channels.ToList() : null;
        }

        public List<Guid> GetChannels()
        {
            return _channelsByType.Values.SelectMany(channels => channels).Distinct().ToList();
        }

        public string GetChannelName(Guid channelId)
        {
            string name;
            return _channelNames.TryGetValue(channelId, out name) ? name : string.Empty;
        }

        /// <summary>Keeps the latest time given for the channel's frames of the type.</summary>
        public void SetLastFrameDateTime(Guid channelId, DateTime time, Guid fileId, FrameTypes frameType)
        {
            var key = Tuple.Create(channelId, frameType);
            DateTime last;
            if (!_lastFrames.TryGetValue(key, out last) || last < time)
            {
                _lastFrames[key] = time;
            }
        }

        public DateTime? GetLastFrameDateTime(Guid channelId, FrameTypes frameType)
        {
            DateTime last;
            DateTime? fromFiles = _archive.GetFiles().Select(file => file.Header.GetLastFrameDateTime(channelId, frameType)).Max();
            return _lastFrames.TryGetValue(Tuple.Create(channelId, frameType), out last) && (!fromFiles.HasValue || fromFiles < last) ? last : fromFiles;
        }

        /// <summary>The channel's first frame in the ring's files: its first key frame for video.</summary>
        public DateTime? GetFirstFrameDateTime(Guid ringId, Guid channelId, FrameTypes frameType)
        {
            return FilesOf(ringId, channelId).Select(file => frameType == FrameTypes.Video
                ? file.Header.GetHeaderItem_THREAD_UNSAFE(channelId).FirstIndependentFrameDateTime ?? file.Header.MinDateTime
                : file.Header.MinDateTime).Min();
        }

        public bool ContainsLogicDrive(Guid logicDriveId)
        {
            return _archive.Volumes.Any(volume => volume.DriveConfig.ArchiveLogicDriveId == logicDriveId);
        }

        public bool ContainsFile(Guid ringId, Guid fileId)
        {
            return FilesOf(ringId).Any(file => file.Id == fileId);
        }

        public FileArchive GetFile(Guid fileId)
        {
            return _archive.GetFiles().FirstOrDefault(file => file.Id == fileId);
        }

        /// <summary>
        /// The ring's file of the channel that spans the time; else the first one after it (forward) or
        /// the last one before it.
        /// </summary>
        public FileArchive FindFile(Guid ringId, Guid channelId, DateTime time, bool forward, FrameTypes frameType)
        {
            List<FileArchive> files = FilesOf(ringId, channelId).ToList();
            return files.FirstOrDefault(file => file.Header.MinDateTime <= time && time <= file.Header.MaxDateTime)
                ?? (forward ? files.FirstOrDefault(file => file.Header.MinDateTime >= time) : files.LastOrDefault(file => file.Header.MaxDateTime <= time));
        }

        /// <summary>Takes the last frame times anew from the files' headers.</summary>
        public void Refresh()
        {
            _lastFrames.Clear();
            foreach (FileArchive file in _archive.GetFiles())
            {
                foreach (ArchiveFileHeaderItem item in file.Header.Items)
                {
                    foreach (FrameTypes frameType in new[] { FrameTypes.Video, FrameTypes.Sound })
                    {
                        DateTime? last = file.Header.GetLastFrameDateTime(item.SrcId, frameType);
                        if (last.HasValue)
                        {
                            SetLastFrameDateTime(item.SrcId, last.Value, file.Id, frameType);
                        }
                    }
                }
            }
        }

        /// <summary>The files of the ring (those of its drives), oldest first.</summary>
        private IEnumerable<FileArchive> FilesOf(Guid ringId)
        {
            if (!_rings.Contains(ringId))
            {
                return Enumerable.Empty<FileArchive>();
            }
            HashSet<Guid> drives = new HashSet<Guid>(_archive.Volumes.Where(volume => volume.DriveConfig.RingId == ringId).Select(volume => volume.DriveConfig.ArchiveLogicDriveId));
            return _archive.GetFiles().Where(file => drives.Contains(file.Header.LogicDriveId));
        }

        private IEnumerable<FileArchive> FilesOf(Guid ringId, Guid channelId)
        {
            return FilesOf(ringId).Where(file => file.Header.GetHeaderItem_THREAD_UNSAFE(channelId) != null);
        }
    }
}
