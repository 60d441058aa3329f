using System;
using System.Collections.Generic;

/// <summary>
/// The names under which the ONVIF endpoint describes analytics: an analyst's ONVIF metadata package or
/// ONVIF event, by analyst id. An analyst it doesn't list is named "unknownAnalytics".
/// </summary>
internal class AnalyticsDescriptionsRegistry
{
    private static readonly AnalyticsDescriptionsRegistry Instance = new AnalyticsDescriptionsRegistry();

    public static AnalyticsDescriptionsRegistry GetInstance()
    {
        return Instance;
    }

    public Dictionary<Guid, Description> OnvifMetadataPackageDescriptions { get; } = new Dictionary<Guid, Description>();

    public Dictionary<Guid, Description> OnvifEventDescriptions { get; } = new Dictionary<Guid, Description>();

    public class Description
    {
        public string Name { get; set; }
    }
}
