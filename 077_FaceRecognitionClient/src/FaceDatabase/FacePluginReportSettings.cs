using System;
using Gardalor.GUI.Reports;

namespace FaceRecognition.Client.FaceDatabase
{
    /// <summary>What the face database asks of the face report it opens: the events of one record (Guid.Empty: all).</summary>
    internal class FacePluginReportSettings : IPluginReportSettings
    {
        public FacePluginReportSettings(Guid recordId)
        {
            RecordId = recordId;
        }

        public Guid RecordId { get; }
    }
}
