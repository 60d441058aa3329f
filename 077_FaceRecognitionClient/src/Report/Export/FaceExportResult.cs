using System;

namespace FaceRecognition.Client.Report.Export
{
    /// <summary>
    /// One face event of the report as the exports write it; each property is a column (in this
    /// order), and the exporters choose the columns by the properties' names.
    /// </summary>
    internal class FaceExportResult
    {
        public DateTime TimeUtc { get; set; }

        public string Groups { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string Patronymic { get; set; }

        public string AdditionalInfo { get; set; }

        public string Channels { get; set; }

        public string Gender { get; set; }

        public string Age { get; set; }

        public string Emotion { get; set; }

        public string EmotionConfidence { get; set; }

        public string Similarity { get; set; }
    }
}
