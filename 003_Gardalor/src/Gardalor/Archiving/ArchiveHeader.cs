using System;

namespace Gardalor.Archiving
{
    /// <summary>
    /// The fixed header in front of every record of an archive file (HEADER_SIZE bytes, little-endian):
    /// the marker "MREC", the channel id (16 bytes), the frame type (int32), the frame's time stamp
    /// (UTC ticks, int64), the length of the frame data (int32) and 4 reserved bytes.
    /// </summary>
    public class ArchiveHeader
    {
        public const int HEADER_SIZE = 40;

        private static readonly byte[] Marker = { (byte)'M', (byte)'R', (byte)'E', (byte)'C' };

        public Guid ChannelId { get; set; }

        public FrameTypes FrameType { get; set; }

        public DateTime TimeStamp { get; set; }

        public int DataLength { get; set; }

        /// <summary>Reads the header at offset; false when the marker is not there.</summary>
        public bool ReadFromByteArray(byte[] buffer, int offset)
        {
            if (buffer.Length - offset < HEADER_SIZE)
            {
                return false;
            }
            for (int i = 0; i < Marker.Length; i++)
            {
                if (buffer[offset + i] != Marker[i])
                {
                    return false;
                }
            }
            byte[] id = new byte[16];
            Buffer.BlockCopy(buffer, offset + 4, id, 0, 16);
            ChannelId = new Guid(id);
            FrameType = (FrameTypes)BitConverter.ToInt32(buffer, offset + 20);
            TimeStamp = new DateTime(BitConverter.ToInt64(buffer, offset + 24), DateTimeKind.Utc);
            DataLength = BitConverter.ToInt32(buffer, offset + 32);
            return DataLength >= 0;
        }

        public byte[] ToByteArray()
        {
            byte[] buffer = new byte[HEADER_SIZE];
            Buffer.BlockCopy(Marker, 0, buffer, 0, Marker.Length);
            Buffer.BlockCopy(ChannelId.ToByteArray(), 0, buffer, 4, 16);
            Buffer.BlockCopy(BitConverter.GetBytes((int)FrameType), 0, buffer, 20, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(TimeStamp.ToUniversalTime().Ticks), 0, buffer, 24, 8);
            Buffer.BlockCopy(BitConverter.GetBytes(DataLength), 0, buffer, 32, 4);
            return buffer;
        }
    }
}
