using System;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor.RealTimeFrameProviding;

namespace PeopleCounting.Common
{
    /// <summary>The people the counter picked out in a frame (in fractions of the frame), for the channel's overlay.</summary>
    [Serializable]
    [GardalorSerializable]
    [EventNotUseInScenarios]
    [Guid("601FAC6C-4B26-4411-8508-463DD2664F03")]
    public class PcSelectionResultEvent : RawEvent
    {
        public PcSelectionResultEvent(Rect[] selection)
        {
            Selection = selection;
        }

        public Rect[] Selection;
    }
}
