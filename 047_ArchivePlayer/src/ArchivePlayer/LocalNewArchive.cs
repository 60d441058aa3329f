using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.NewArchive;
using Gardalor.RealTimeFrameProviding;
using ArchiveTypes = Gardalor.NewArchive.ArchiveTypes;
using MediaTypes = Gardalor.NewArchive.MediaTypes;

namespace ArchivePlayer
{
    /// <summary>
    /// The recordings of the new format in the "media" folders of the archive folders opened, read only
    /// (003's ArchiveFileStorage and FileHeaderReader). A channel's archive starts where its depth
    /// starts: going back from its newest recording, a gap longer than the channel's largest hole
    /// (IHoleSizeProvider, in days) ends it.
    /// </summary>
    public class LocalNewArchive
    {
        private readonly List<Recording> _recordings = new List<Recording>();
        private readonly IHoleSizeProvider _holeSizeProvider;

        public LocalNewArchive(IEnumerable<string> storagePaths, IHoleSizeProvider holeSizeProvider)
        {
            _holeSizeProvider = holeSizeProvider;
            foreach (string path in storagePaths.Where(Directory.Exists))
            {
                var storage = new ArchiveFileStorage(new StorageDriveInfo(path), new ExternalArchiveOccupiedSpace(), new ArchiveDriveService(), 3, true);
                foreach (ArchiveItem item in ArchiveLoaderResult.Load(storage).AllFilesList)
                {
                    using (ArchiveReader2 reader = storage.GetReadOnlyStreamToRead(item))
                    {
                        IntPtr handle;
                        GeneratedIndex index;
                        long dataEnd;
                        if (FileHeaderReader.TryReadFileHeaderAndGenerateNewIndex(item, reader, out handle, out index, out dataEnd))
                        {
                            NativeFileHeader.Close(handle);
                            if (index.Links.Any())
                            {
                                _recordings.Add(new Recording(storage, item, index.Links.OrderBy(link => link.Time).ToList()));
                            }
                        }
                    }
                }
            }
        }

        public List<NewArchiveChannel> GetChannels()
        {
            return _recordings.Select(recording => recording.Item.Description.Channel)
                .GroupBy(channel => new { channel.ChannelDataSetFolderId, channel.DataSetType })
                .Select(group => new NewArchiveChannel(group.Key.ChannelDataSetFolderId, group.Key.DataSetType)).ToList();
        }

        public DateTime? GetStartTime()
        {
            return GetChannels().Select(channel => GetStartTime(channel.SrcId, channel.ArchiveType, MediaTypes.Video)).Where(time => time.HasValue).Min();
        }

        public DateTime? GetFinishTime()
        {
            return _recordings.Any() ? _recordings.Max(recording => recording.End) : (DateTime?)null;
        }

        /// <summary>The start of the channel's archive depth.</summary>
        public DateTime? GetStartTime(Guid channelId, ArchiveTypes archiveType, MediaTypes mediaType)
        {
            List<Recording> recordings = Of(channelId, archiveType, mediaType).OrderBy(recording => recording.End).ToList();
            if (!recordings.Any())
            {
                return null;
            }
            double maxHoleDays = _holeSizeProvider?.GetArchiveMaxHoleSizeForDeepnessCalculationInDays(channelId) ?? double.MaxValue;
            DateTime start = recordings.Last().Start;
            for (int i = recordings.Count - 2; i >= 0; i--)
            {
                if ((start - recordings[i].End).TotalDays > maxHoleDays)
                {
                    break;
                }
                start = recordings[i].Start < start ? recordings[i].Start : start;
            }
            return start;
        }

        public DateTime? GetFinishTime(Guid channelId, ArchiveTypes archiveType, MediaTypes mediaType)
        {
            return Of(channelId, archiveType, mediaType).Select(recording => (DateTime?)recording.End).Max();
        }

        /// <summary>The channel's frames of the archives listed under the channel type from fromTime on, in time order.</summary>
        public IEnumerable<RawFrameWrapper> ReadFrames(Guid channelId, ArchiveChannelType channelType, DateTime fromTime, bool sound)
        {
            var frames = _recordings.Where(recording => recording.Item.Description.Channel.ChannelDataSetFolderId == channelId
                    && ToChannelType(recording.Item.Description.Channel.DataSetType) == channelType)
                .SelectMany(recording => recording.Links.Where(link => link.Time >= fromTime && (link.FrameType == FrameTypes.Video || sound))
                    .Select(link => new { recording, link }))
                .OrderBy(frame => frame.link.Time);
            var readers = new Dictionary<Recording, ArchiveReader2>();
            try
            {
                foreach (var frame in frames)
                {
                    ArchiveReader2 reader;
                    if (!readers.TryGetValue(frame.recording, out reader))
                    {
                        reader = frame.recording.Storage.GetReadOnlyStreamToRead(frame.recording.Item);
                        readers[frame.recording] = reader;
                    }
                    reader.Position = frame.link.Offset + 4;
                    yield return FrameMessageCodec.Deserialize(reader.ReadBytes(frame.link.Length)).Item2;
                }
            }
            finally
            {
                foreach (ArchiveReader2 reader in readers.Values)
                {
                    reader.Dispose();
                }
            }
        }

        /// <summary>The channel type the player lists an archive of the new format under (the types beyond Duplicate are Other).</summary>
        private static ArchiveChannelType ToChannelType(ArchiveTypes archiveType)
        {
            return archiveType <= ArchiveTypes.Duplicate ? (ArchiveChannelType)archiveType : ArchiveChannelType.Other;
        }

        private IEnumerable<Recording> Of(Guid channelId, ArchiveTypes archiveType, MediaTypes mediaType)
        {
            return _recordings.Where(recording => recording.Item.Description.Channel.ChannelDataSetFolderId == channelId
                && recording.Item.Description.Channel.DataSetType == archiveType && recording.Item.Description.Channel.MediaType == mediaType);
        }

        private class Recording
        {
            public Recording(ArchiveFileStorage storage, ArchiveItem item, List<FrameLinkEntry> links)
            {
                Storage = storage;
                Item = item;
                Links = links;
            }

            public ArchiveFileStorage Storage { get; }

            public ArchiveItem Item { get; }

            public List<FrameLinkEntry> Links { get; }

            public DateTime Start => Links.First().Time;

            public DateTime End => Links.Last().Time;
        }
    }
}
