using System;
using System.Collections.Generic;
using Gardalor.Archiving;
using Gardalor.Archiving.InteractiveSearch;

namespace Gardalor.NewArchive
{
    /// <summary>The archive a search looks through: its recorded objects and how far back it reaches.</summary>
    public interface IArchive
    {
        /// <summary>The indexator's objects of the channels that meet the search; links stays null when the archive keeps none.</summary>
        int FindIndexatorObjects(List<Guid> channels, InteractiveSearchParams searchParams, ArchiveTypes archiveType, ref List<FramePartLink> links);

        /// <summary>The tracker's objects of the channels that meet the search.</summary>
        int FindMotionObjects(List<Guid> channels, InteractiveSearchParams searchParams, ArchiveTypes archiveType, out List<FramePartLink> links);

        /// <summary>The time of the oldest recording of the channels (DateTime.MinValue when none is known): older objects have no video left.</summary>
        DateTime GetArchiveStartTime(List<Guid> channels);
    }
}
