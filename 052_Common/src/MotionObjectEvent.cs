using System;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// The event of a motion object the channel's analysis found, registered by the interactive search's
/// common plug-in; what it carries is not in the parts.
/// </summary>
[Serializable, GardalorSerializable]
public class MotionObjectEvent : RawEvent
{
}
