using System;
using System.IO;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>
    /// One record of an archive file: the record header (ArchiveHeader) and a channel's frame.
    /// </summary>
    public class ArchiveRecord
    {
        public Guid ChannelId;

        public RawFrameWrapper frame;

        /// <summary>A record to read at the position the index record gives.</summary>
        public ArchiveRecord(ArchiveIndexRecord indexRecord)
        {
            ChannelId = indexRecord.ChannelId;
        }

        /// <summary>A record of the channel's frame, to write.</summary>
        public ArchiveRecord(Guid channelId, RawFrameWrapper frame)
        {
            ChannelId = channelId;
            this.frame = frame;
        }

        /// <summary>Reads the record at the stream's position: the bytes read, 0 when no whole record is there.</summary>
        public int ReadFromStream(Stream stream)
        {
            byte[] headerBytes = new byte[ArchiveHeader.HEADER_SIZE];
            if (stream.Read(headerBytes, 0, headerBytes.Length) != headerBytes.Length)
            {
                return 0;
            }
            var header = new ArchiveHeader();
            if (!header.ReadFromByteArray(headerBytes, 0))
            {
                return 0;
            }
            byte[] data = new byte[header.DataLength];
            int read = 0;
            while (read < data.Length)
            {
                int count = stream.Read(data, read, data.Length - read);
                if (count <= 0)
                {
                    return 0;
                }
                read += count;
            }
            ChannelId = header.ChannelId;
            frame = new RawFrameWrapper(header.FrameType, header.TimeStamp, data);
            return headerBytes.Length + data.Length;
        }

        /// <summary>Writes the record at the stream's position: the bytes written.</summary>
        public int WriteToStream(Stream stream)
        {
            byte[] data = frame.Data ?? new byte[0];
            byte[] header = new ArchiveHeader { ChannelId = ChannelId, FrameType = frame.FrameType, TimeStamp = frame.TimeStamp, DataLength = data.Length }.ToByteArray();
            stream.Write(header, 0, header.Length);
            stream.Write(data, 0, data.Length);
            return header.Length + data.Length;
        }
    }
}
