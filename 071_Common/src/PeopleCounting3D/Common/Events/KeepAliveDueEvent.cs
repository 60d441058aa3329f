using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace PeopleCounting3D.Common.Events
{
    /// <summary>
    /// Visuals were switched off for want of a viewer; a viewer that still shows them sends EnableVisualsCommand again.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("BD50B72C-EEFE-43DD-BFDA-A03A202B9CD9")]
    public sealed class KeepAliveDueEvent : RawEvent
    {
    }
}
