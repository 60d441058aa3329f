using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor
{
    /// <summary>Makes decoded video providers that decode a channel's frames on the program's frame decoding service.</summary>
    public class DecodedVideoProviderCreator : IDecodedVideoProviderCreator
    {
        private readonly IFrameDecodingService _frameDecodingService;

        public DecodedVideoProviderCreator(IFrameDecodingService frameDecodingService)
        {
            _frameDecodingService = frameDecodingService;
        }

        public IDecodedVideoProvider CreateProvider()
        {
            return new DecodedVideoProvider(_frameDecodingService);
        }

        private class DecodedVideoProvider : IDecodedVideoProvider
        {
            private readonly IFrameDecodingService _frameDecodingService;

            public DecodedVideoProvider(IFrameDecodingService frameDecodingService)
            {
                _frameDecodingService = frameDecodingService;
            }

            public IFrameDecodingAsyncDistributor CreateDistributor(RealTimeCameraChannel channel, ChannelStreamTypes streamType)
            {
                // Only the latest frame matters for a picture, so one frame is queued at most.
                var requestInfo = new FrameDecoderRequestInfo(Guid.NewGuid(), VideoRequiredTypes.Cpu, 1);
                return _frameDecodingService.CreateCpuAsyncDistributor(channel, streamType, requestInfo);
            }
        }
    }
}
