using System.Collections.Generic;
using FaceRecognition.Common;

namespace FaceRecognition.Client.Report
{
    /// <summary>
    /// The face report's filters: a face to search the archive by (its index and the least
    /// similarity, percent), the least temperature (0: any) and the groups (null: every face, known
    /// or not; a list: only faces of the database in one of them, every database face when empty).
    /// </summary>
    internal class FaceReportFilterParameters
    {
        public byte[] IndexForArchiveSearch { get; set; }

        public int ThresholdForArchiveSearch { get; set; }

        public double AlarmTemperatureDegreesCelsius { get; set; }

        public List<FaceGroup> SelectedGroups { get; set; }
    }
}
