using System;
using System.Threading.Tasks;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>Frames read one after another: MoveNextAsync tells whether CurrentFrame holds the next one.</summary>
    public interface IRawFrameProvider : IDisposable
    {
        RawFrameWrapper CurrentFrame { get; }

        Task<bool> MoveNextAsync();
    }
}
