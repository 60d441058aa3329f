using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Analysis
{
    /// <summary>
    /// Hands an event raised by a video analyst to the server; with needToSave the server also stores
    /// it in the archive (when the event type is saveable).
    /// </summary>
    public delegate void VideoAnalystEventDelegate(RawEvent rawEvent, bool needToSave = false);
}
