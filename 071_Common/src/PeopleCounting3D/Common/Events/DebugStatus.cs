using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace PeopleCounting3D.Common.Events
{
    /// <summary>
    /// Whether the analyst's debugging is on; the answer to SendDebugStatusCommand.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("FE4DD3C7-7547-488A-8F57-B16865B756E4")]
    public sealed class DebugStatus : RawEvent
    {
        public DebugStatus(bool isDebugEnabled)
        {
            IsDebugEnabled = isDebugEnabled;
        }

        public bool IsDebugEnabled { get; }
    }
}
