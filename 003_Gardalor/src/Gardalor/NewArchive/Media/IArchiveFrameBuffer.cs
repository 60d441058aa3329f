/*
 * Takes frames for archive saving one at a time and returns them as an out array. The query takes
 * a flag telling whether the source has reached the end of its archive.
 */
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.NewArchive.Media
{
    internal interface IArchiveFrameBuffer
    {
        void ProcessFrameForArchiveSave(RawFrameWrapper frame);

        bool QueryFrameForArchiveSave(out RawFrameWrapper[] frames, bool sourceReachEndOfArchive);
    }
}
