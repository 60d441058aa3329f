/*
 * An empty serializable command whose type alone, with no fields, forms the request.
 */
using System;
using Gardalor.Commands.CommandAttributes;

namespace CommonTools.Indexing
{
    [Serializable]
    [GardalorSerializable]
    [NeedVideoAnalyticsServer]
    public class GetMotionTrackingEnabledCommand
    {
    }
}
