using Gardalor.Archiving;
using Gardalor.GUI;

namespace Gate.VideoBridge.Common
{
    /// <summary>
    /// An archive viewer's settings: its connection and the recorded intervals of its timeline.
    /// </summary>
    public class ArchiveViewerSettings : VideoViewerSettings
    {
        public ArchiveViewerSettings(ViewerConnectionSettings connectionSettings, IArchiveIntervalsProvider archiveIntervalsProvider)
        {
            ConnectionSettings = connectionSettings;
            ArchiveIntervalsProvider = archiveIntervalsProvider;
        }

        public ViewerConnectionSettings ConnectionSettings { get; }

        public IArchiveIntervalsProvider ArchiveIntervalsProvider { get; }
    }
}
