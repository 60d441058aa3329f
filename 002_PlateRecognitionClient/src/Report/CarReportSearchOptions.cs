/*
 * Carries a search request: the list of raw query options and the unified log search parameters.
 * CarReportPresentation.StartSearch passes both to the archive provider and reads
 * IsSearchFromBegin to set the sort order.
 */
using Gardalor.Archiving;
using System.Collections.Generic;

namespace PlateRecognition.Client.Report
{
    public class CarReportSearchOptions
    {
        public readonly List<RawQueryOptions> RawQueryOptions;
        public readonly UnifiedLogEventsSearchParams UnifiedLogEventsSearchParams;

        public CarReportSearchOptions(List<RawQueryOptions> rawQueryOptions, UnifiedLogEventsSearchParams unifiedLogEventsSearchParams)
        {
            this.RawQueryOptions = rawQueryOptions;
            this.UnifiedLogEventsSearchParams = unifiedLogEventsSearchParams;
        }
    }
}
