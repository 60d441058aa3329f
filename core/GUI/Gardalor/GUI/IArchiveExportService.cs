using System;
using System.Collections.Generic;

namespace Gardalor.GUI
{
    /// <summary>Exports the archive of channels from a time on to a video file the user picks.</summary>
    public interface IArchiveExportService
    {
        void Export(DateTime fromTime, List<Guid> channelIds);
    }
}
