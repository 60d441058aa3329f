using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Gardalor;
using Gardalor.Config;

/// <summary>
/// One track's RTP stream to one client (RFC 3550) over the RTSP connection: each frame becomes RTP
/// packets of at most the payload size, framed for the interleaved channel ('$', channel, length).
/// H.264 (RFC 6184) and H.265 (RFC 7798) frames are split into their NAL units (Annex B start codes);
/// a unit too big for one packet goes in fragmentation units. JPEG frames (RFC 2435) go as their
/// scan data behind the JPEG header, the quantization tables in the first packet. Other frames are cut
/// into pieces. The last packet of a frame has the marker bit.
/// </summary>
internal class RtpMediaPacket : IMediaPacket
{
    private const int HeaderSize = 12;
    private readonly RtspTrack _track;
    private ushort _sequenceNumber;

    public RtpMediaPacket(RtspTrack track, byte channel)
    {
        _track = track;
        Channel = channel;
        PayloadType = track.PayloadType;
        var random = new byte[10];
        using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
        {
            generator.GetBytes(random);
        }
        Ssrc = BitConverter.ToUInt32(random, 0);
        InitialTimestamp = BitConverter.ToUInt32(random, 4);
        InitialSequenceNumber = BitConverter.ToUInt16(random, 8);
        _sequenceNumber = InitialSequenceNumber;
    }

    public IFrameSegment Track
    {
        get { return _track; }
    }

    public byte Channel { get; }

    public byte PayloadType { get; }

    public uint Ssrc { get; }

    public ushort InitialSequenceNumber { get; }

    public uint InitialTimestamp { get; }

    /// <summary>The packets of one frame, sent at the given time (in 90 kHz units after the stream's start).</summary>
    public List<ArchiveRecord> Packetize(byte[] frame, uint elapsedTicks, int maxPayload, IBytesMemoryManager memoryManager)
    {
        var payloads = new List<ArraySegment<byte>[]>();
        if (_track.Format == VideoStreamFormats.H264 || _track.Format == VideoStreamFormats.H265)
        {
            int headerLength = _track.Format == VideoStreamFormats.H264 ? 1 : 2;
            foreach (ArraySegment<byte> unit in SplitNalUnits(frame))
            {
                AddNalUnit(payloads, unit, headerLength, maxPayload);
            }
        }
        else if (_track.Format == VideoStreamFormats.MJPEG)
        {
            JpegPayload.Split(frame, maxPayload, payloads);
        }
        else
        {
            for (int offset = 0; offset < frame.Length; offset += maxPayload)
            {
                payloads.Add(new[] { new ArraySegment<byte>(frame, offset, Math.Min(maxPayload, frame.Length - offset)) });
            }
        }
        var records = new List<ArchiveRecord>(payloads.Count);
        uint timestamp = unchecked(InitialTimestamp + elapsedTicks);
        for (int i = 0; i < payloads.Count; i++)
        {
            records.Add(CreatePacket(payloads[i], timestamp, i == payloads.Count - 1, memoryManager));
        }
        return records;
    }

    /// <summary>Whether the frame starts a picture a decoder can begin with (for H.264/H.265: holds a parameter set or an IDR unit).</summary>
    public bool IsKeyFrame(byte[] frame)
    {
        if (_track.Format != VideoStreamFormats.H264 && _track.Format != VideoStreamFormats.H265)
        {
            return true;
        }
        foreach (ArraySegment<byte> unit in SplitNalUnits(frame))
        {
            int type = _track.Format == VideoStreamFormats.H264 ? unit.Array[unit.Offset] & 0x1F : (unit.Array[unit.Offset] >> 1) & 0x3F;
            if (_track.Format == VideoStreamFormats.H264 ? type == 5 || type == 7 : type >= 16 && type <= 21 || type == 32 || type == 33)
            {
                return true;
            }
        }
        return false;
    }

    private static void AddNalUnit(List<ArraySegment<byte>[]> payloads, ArraySegment<byte> unit, int headerLength, int maxPayload)
    {
        if (unit.Count <= maxPayload)
        {
            payloads.Add(new[] { unit });
            return;
        }
        byte[] header = unit.Array;
        int start = unit.Offset;
        int type = headerLength == 1 ? header[start] & 0x1F : (header[start] >> 1) & 0x3F;
        int chunk = maxPayload - headerLength - 1;
        for (int offset = headerLength; offset < unit.Count; offset += chunk)
        {
            int length = Math.Min(chunk, unit.Count - offset);
            var fragmentHeader = new byte[headerLength + 1];
            if (headerLength == 1)
            {
                fragmentHeader[0] = (byte)((header[start] & 0xE0) | 28);
            }
            else
            {
                fragmentHeader[0] = (byte)((header[start] & 0x81) | (49 << 1));
                fragmentHeader[1] = header[start + 1];
            }
            fragmentHeader[headerLength] = (byte)((offset == headerLength ? 0x80 : 0) | (offset + length == unit.Count ? 0x40 : 0) | type);
            payloads.Add(new[] { new ArraySegment<byte>(fragmentHeader), new ArraySegment<byte>(header, start + offset, length) });
        }
    }

    /// <summary>The NAL units of an Annex B byte stream, without their start codes.</summary>
    private static IEnumerable<ArraySegment<byte>> SplitNalUnits(byte[] data)
    {
        int unitStart = -1;
        int i = 0;
        while (i + 2 < data.Length)
        {
            if (data[i] == 0 && data[i + 1] == 0 && data[i + 2] == 1)
            {
                if (unitStart >= 0)
                {
                    int end = i > unitStart && data[i - 1] == 0 ? i - 1 : i;
                    if (end > unitStart)
                    {
                        yield return new ArraySegment<byte>(data, unitStart, end - unitStart);
                    }
                }
                i += 3;
                unitStart = i;
            }
            else
            {
                i++;
            }
        }
        if (unitStart < 0)
        {
            unitStart = 0;
        }
        if (unitStart < data.Length)
        {
            yield return new ArraySegment<byte>(data, unitStart, data.Length - unitStart);
        }
    }

    private ArchiveRecord CreatePacket(ArraySegment<byte>[] payload, uint timestamp, bool marker, IBytesMemoryManager memoryManager)
    {
        int payloadLength = 0;
        foreach (ArraySegment<byte> part in payload)
        {
            payloadLength += part.Count;
        }
        int rtpLength = HeaderSize + payloadLength;
        IReferencedBytes bytes = memoryManager.CreateReferencedBytes(4 + rtpLength);
        byte[] data = bytes.Data;
        data[0] = (byte)'$';
        data[1] = Channel;
        data[2] = (byte)(rtpLength >> 8);
        data[3] = (byte)rtpLength;
        data[4] = 0x80;
        data[5] = (byte)((marker ? 0x80 : 0) | PayloadType);
        ushort sequenceNumber = _sequenceNumber++;
        data[6] = (byte)(sequenceNumber >> 8);
        data[7] = (byte)sequenceNumber;
        WriteUInt32(data, 8, timestamp);
        WriteUInt32(data, 12, Ssrc);
        int position = 4 + HeaderSize;
        foreach (ArraySegment<byte> part in payload)
        {
            Buffer.BlockCopy(part.Array, part.Offset, data, position, part.Count);
            position += part.Count;
        }
        return new ArchiveRecord(Channel, bytes);
    }

    private static void WriteUInt32(byte[] data, int offset, uint value)
    {
        data[offset] = (byte)(value >> 24);
        data[offset + 1] = (byte)(value >> 16);
        data[offset + 2] = (byte)(value >> 8);
        data[offset + 3] = (byte)value;
    }
}
