/*
 * Mutable record pairing an image matrix with its creation time and the numeric id of its channel.
 */
using System;
using Dalledor.Imaging;

namespace Recar2.Core {
    public class QueueFrameInfo {
        public IImageMatrix Matrix;
        public DateTime Created;
        public int ChannelId;

        public QueueFrameInfo(IImageMatrix m, DateTime created, int channelId) {
            Created = created;
            ChannelId = channelId;
            Matrix = m;
        }
    }
}
