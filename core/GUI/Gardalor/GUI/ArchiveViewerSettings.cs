using Gardalor.Archiving;

namespace Gardalor.GUI
{
    /// <summary>The options of an archive viewer and where it gets its frames and intervals.</summary>
    public class ArchiveViewerSettings : VideoViewerSettings
    {
        public ArchiveViewerSettings(ArchiveFramesReceiverProvider framesReceiverProvider, IArchiveIntervalsProvider archiveIntervalsProvider)
        {
            FramesReceiverProvider = framesReceiverProvider;
            ArchiveIntervalsProvider = archiveIntervalsProvider;
        }

        public ArchiveFramesReceiverProvider FramesReceiverProvider { get; }

        public IArchiveIntervalsProvider ArchiveIntervalsProvider { get; }

        public ChannelDisplayModes DisplayMode { get; set; }

        public bool NeedShowTimeline { get; set; }

        public bool IsSaveBtnVisible { get; set; }

        public bool IsPrintBtnVisible { get; set; }

        public bool UseContextMenu { get; set; }
    }
}
