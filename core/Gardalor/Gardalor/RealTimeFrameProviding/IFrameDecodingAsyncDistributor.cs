using System;
using Gardalor.Analysis;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>Hands a channel's decoded frames, as they come, to its handlers until disposed.</summary>
    public interface IFrameDecodingAsyncDistributor : IDisposable
    {
        void AddDecodedHandler(OnFrameReceivedHandler handler);
    }
}
