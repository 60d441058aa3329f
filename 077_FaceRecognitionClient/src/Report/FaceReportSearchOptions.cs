using Gardalor.Archiving;

namespace FaceRecognition.Client.Report
{
    /// <summary>What one build of the face report reads: the channels and time span, the events' field conditions and the face filters.</summary>
    internal class FaceReportSearchOptions
    {
        public FaceReportSearchOptions(UnifiedLogEventsSearchParams unifiedLogEventsSearchParams, RawQueryOptions rawQueryOptions, FaceReportFilterParameters filterParameters)
        {
            UnifiedLogEventsSearchParams = unifiedLogEventsSearchParams;
            RawQueryOptions = rawQueryOptions;
            FilterParameters = filterParameters;
        }

        public UnifiedLogEventsSearchParams UnifiedLogEventsSearchParams { get; }

        public RawQueryOptions RawQueryOptions { get; }

        public FaceReportFilterParameters FilterParameters { get; }
    }
}
