using System;

namespace Gardalor.Archiving
{
    /// <summary>What an archive frames receiver plays: which channel from where, in which direction and how.</summary>
    [Serializable, GardalorSerializable]
    public class ArchiveFramesReceiverParams
    {
        public ArchiveFramesReceiverParams(Guid groupId, Guid channelId, FrameLink videoLink, FrameLink soundLink, Guid sessionId,
            bool isForward, double speed, bool canSkipFrames, bool forceOnlyI, bool forceOnlyIfromDb, bool oneVideoFrameOnly,
            SearchTypes searchType, bool disableOldArchive)
        {
            GroupId = groupId;
            ChannelId = channelId;
            VideoLink = videoLink;
            SoundLink = soundLink;
            SessionId = sessionId;
            IsForward = isForward;
            Speed = speed;
            CanSkipFrames = canSkipFrames;
            ForceOnlyI = forceOnlyI;
            ForceOnlyIfromDb = forceOnlyIfromDb;
            OneVideoFrameOnly = oneVideoFrameOnly;
            SearchType = searchType;
            DisableOldArchive = disableOldArchive;
        }

        public Guid GroupId { get; }

        public Guid ChannelId { get; }

        public FrameLink VideoLink { get; }

        public FrameLink SoundLink { get; }

        public Guid SessionId { get; }

        public bool IsForward { get; }

        public double Speed { get; }

        public bool CanSkipFrames { get; }

        public bool ForceOnlyI { get; }

        public bool ForceOnlyIfromDb { get; }

        public bool OneVideoFrameOnly { get; }

        public SearchTypes SearchType { get; }

        public bool DisableOldArchive { get; }
    }
}
