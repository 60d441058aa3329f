using System;
using System.Collections.Generic;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor
{
    /// <summary>Makes decoded video providers that decode a channel's frames on the program's frame decoding service.</summary>
    public class DecodedVideoProviderCreator : IDecodedVideoProviderCreator
    {
        private readonly IFrameDecodingService _frameDecodingService;
        private readonly int _maxQueuedFrames;
        private readonly List<IFrameDecodingAsyncDistributor> _distributors = new List<IFrameDecodingAsyncDistributor>();

        public DecodedVideoProviderCreator(IFrameDecodingService frameDecodingService)
            // Only the latest frame matters for a picture, so one frame is queued at most.
            : this(frameDecodingService, 1)
        {
        }

        private DecodedVideoProviderCreator(IFrameDecodingService frameDecodingService, int maxQueuedFrames)
        {
            _frameDecodingService = frameDecodingService;
            _maxQueuedFrames = maxQueuedFrames;
        }

        public IDecodedVideoProvider CreateProvider()
        {
            return new DecodedVideoProvider(this);
        }

        public IDecodedVideoProviderCreator CreateWithoutQueue()
        {
            return new DecodedVideoProviderCreator(_frameDecodingService, 0);
        }

        /// <summary>Stops the decoding of every distributor made here.</summary>
        public void Dispose()
        {
            lock (_distributors)
            {
                _distributors.ForEach(distributor => distributor.Dispose());
                _distributors.Clear();
            }
        }

        private class DecodedVideoProvider : IDecodedVideoProvider
        {
            private readonly DecodedVideoProviderCreator _creator;

            public DecodedVideoProvider(DecodedVideoProviderCreator creator)
            {
                _creator = creator;
            }

            public IFrameDecodingAsyncDistributor CreateDistributor(RealTimeCameraChannel channel, ChannelStreamTypes streamType)
            {
                var requestInfo = new FrameDecoderRequestInfo(Guid.NewGuid(), VideoRequiredTypes.Cpu, _creator._maxQueuedFrames);
                var distributor = _creator._frameDecodingService.CreateCpuAsyncDistributor(channel, streamType, requestInfo);
                lock (_creator._distributors)
                {
                    _creator._distributors.Add(distributor);
                }
                return distributor;
            }
        }
    }
}
