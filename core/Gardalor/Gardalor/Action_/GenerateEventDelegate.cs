using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Action_
{
    /// <summary>
    /// Raises an event on behalf of an event processor; every caller passes false for the second argument.
    /// </summary>
    public delegate void GenerateEventDelegate(RawEvent rawEvent, bool immediately);
}
