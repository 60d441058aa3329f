using System;
using System.Collections.Generic;
using Gardalor.Analysis;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// A channel's stream kept running for the consumers of its decoded frames: the stream starts when
    /// the distributor is made and stops when it is disposed; Distribute hands a decoded frame to every
    /// handler added.
    /// </summary>
    public class StreamFrameDistributor : IFrameDecodingAsyncDistributor
    {
        private readonly RealTimeCameraChannel _channel;
        private readonly ChannelStreamTypes _streamType;
        private readonly List<OnFrameReceivedHandler> _handlers = new List<OnFrameReceivedHandler>();

        public StreamFrameDistributor(RealTimeCameraChannel channel, ChannelStreamTypes streamType)
        {
            _channel = channel;
            _streamType = streamType;
            _channel.StartReceivingFrames(streamType);
        }

        public void AddDecodedHandler(OnFrameReceivedHandler handler)
        {
            lock (_handlers)
            {
                _handlers.Add(handler);
            }
        }

        public void Distribute(int width, int height, int offset, int stride, byte[] pixels, int bpp)
        {
            OnFrameReceivedHandler[] handlers;
            lock (_handlers)
            {
                handlers = _handlers.ToArray();
            }
            foreach (OnFrameReceivedHandler handler in handlers)
            {
                handler(width, height, offset, stride, pixels, bpp);
            }
        }

        public void Dispose()
        {
            _channel.StopReceivingFrames(_streamType);
        }
    }
}
