using Gardalor.Config;

namespace Gardalor.GUI.Gis.UIServices.Interfaces
{
    /// <summary>Builds the video viewers a map opens for a channel.</summary>
    public interface IViewerBuilder
    {
        RtViewer BuildRealTime(SecChannel secChannel);

        ArchiveViewer BuildArchive(SecChannel secChannel);
    }
}
