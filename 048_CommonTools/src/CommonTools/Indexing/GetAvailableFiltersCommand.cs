/*
 * An empty serializable command; it carries no data, so only its type forms the request.
 */
using System;
using Gardalor.Analysis;
using Gardalor.Commands.CommandAttributes;
using GUISDK;

namespace CommonTools.Indexing
{
    [Serializable]
    [NeedVideoAnalyticsServer]
    [GardalorSerializable]
    public class GetAvailableFiltersCommand
    {
    }
}
