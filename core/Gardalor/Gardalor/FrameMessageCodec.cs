using System;
using System.IO;
using System.Text;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor
{
    /// <summary>
    /// A frame as one binary web socket message: the marker "GFRM", the id of the transfer it belongs
    /// to (16 bytes), the frame type (int32), its time stamp (UTC ticks, int64) and its bytes, all
    /// little-endian.
    /// </summary>
    public static class FrameMessageCodec
    {
        public static readonly byte[] Marker = Encoding.ASCII.GetBytes("GFRM");

        public static byte[] Serialize(RawFrameWrapper frame, Guid transferId)
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(Marker);
                writer.Write(transferId.ToByteArray());
                writer.Write((int)frame.FrameType);
                writer.Write(frame.TimeStamp.ToUniversalTime().Ticks);
                writer.Write(frame.Data ?? new byte[0]);
                writer.Flush();
                return stream.ToArray();
            }
        }

        public static Tuple<Guid, RawFrameWrapper> Deserialize(byte[] message)
        {
            using (var reader = new BinaryReader(new MemoryStream(message)))
            {
                reader.ReadBytes(Marker.Length);
                var transferId = new Guid(reader.ReadBytes(16));
                var frameType = (FrameTypes)reader.ReadInt32();
                var timeStamp = new DateTime(reader.ReadInt64(), DateTimeKind.Utc);
                byte[] data = reader.ReadBytes(message.Length - (int)reader.BaseStream.Position);
                return Tuple.Create(transferId, new RawFrameWrapper(frameType, timeStamp, data));
            }
        }
    }
}
