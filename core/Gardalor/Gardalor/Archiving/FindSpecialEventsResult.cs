using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>
    /// The events an archive search found, in the order the search asked for.
    /// </summary>
    public class FindSpecialEventsResult
    {
        public FindSpecialEventsResult(IArchiveEvent[] events)
        {
            Events = events;
        }

        public IArchiveEvent[] Events { get; }
    }
}
