using Gardalor.GUI.Reports;

namespace Gardalor.GUI.Archive.Report
{
    /// <summary>The report of the archive's recordings.</summary>
    public class ArchiveReport : IReport
    {
    }
}
