using System;
using System.Threading;
using Gardalor.Archiving;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// One encoded frame as it comes from the archive: its media, time stamp and bytes. Holders of the
    /// frame add themselves as consumers and remove themselves when done; the bytes are dropped when the
    /// last consumer is gone.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class RawFrameWrapper
    {
        [NonSerialized]
        private int _consumers;

        public RawFrameWrapper(FrameTypes frameType, DateTime timeStamp, byte[] data)
        {
            FrameType = frameType;
            TimeStamp = timeStamp;
            Data = data;
        }

        public FrameTypes FrameType { get; }

        public DateTime TimeStamp { get; }

        public byte[] Data { get; private set; }

        /// <summary>The frame's encoded bytes as a lent buffer; setting it replaces the bytes with a copy of the buffer's.</summary>
        public IReferencedBytes UndecodedRefData
        {
            get { return new ReferencedBytes(Data, Data == null ? 0 : Data.Length, null); }
            set
            {
                var data = new byte[value.Length];
                Array.Copy(value.Data, data, value.Length);
                Data = data;
            }
        }

        public int Consumers
        {
            get { return _consumers; }
        }

        public bool IsVideoFrame()
        {
            return FrameType == FrameTypes.Video;
        }

        public bool IsSoundFrame()
        {
            return FrameType == FrameTypes.Sound;
        }

        public void AddConsumer()
        {
            Interlocked.Increment(ref _consumers);
        }

        public void DelConsumer()
        {
            if (Interlocked.Decrement(ref _consumers) <= 0)
            {
                _consumers = 0;
                Data = null;
            }
        }
    }
}
