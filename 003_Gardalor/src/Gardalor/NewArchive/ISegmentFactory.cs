/*
 * Creates a segment opener from a span given in days.
 */
namespace Gardalor.NewArchive
{
    internal interface ISegmentFactory
    {
        ISegmentOpener OpenSegmentByDays(double days);
    }
}
