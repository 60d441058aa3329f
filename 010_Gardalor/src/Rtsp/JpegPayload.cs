using System;
using System.Collections.Generic;
using Gardalor.ClientServer.Rtsp.Exceptions;

/// <summary>
/// A baseline JPEG frame as RTP/JPEG payloads (RFC 2435): each payload starts with the JPEG header
/// (offset of its piece of the scan data, type 0 for 4:2:2 or 1 for 4:2:0 sampling, plus 64 with a
/// restart interval, Q 255, width and height in 8-pixel blocks), then the restart header if any; the
/// first one also carries the quantization tables.
/// </summary>
internal static class JpegPayload
{
    public static void Split(byte[] jpeg, int maxPayload, List<ArraySegment<byte>[]> payloads)
    {
        var tables = new byte[2][];
        int width = 0, height = 0, type = -1, restartInterval = 0, scanStart = -1;
        int position = 2;
        while (scanStart < 0 && position + 4 <= jpeg.Length)
        {
            if (jpeg[position] != 0xFF)
            {
                throw new RtspBadRequestException("The frame is no baseline JPEG");
            }
            int marker = jpeg[position + 1];
            int length = (jpeg[position + 2] << 8) | jpeg[position + 3];
            int segment = position + 4;
            switch (marker)
            {
                case 0xDB:
                    for (int table = segment; table < position + 2 + length; table += 65)
                    {
                        tables[jpeg[table] & 1] = SubArray(jpeg, table + 1, 64);
                    }
                    break;
                case 0xC0:
                    height = (jpeg[segment + 1] << 8) | jpeg[segment + 2];
                    width = (jpeg[segment + 3] << 8) | jpeg[segment + 4];
                    int sampling = jpeg[segment + 7];
                    type = sampling == 0x21 ? 0 : sampling == 0x22 ? 1 : -1;
                    break;
                case 0xDD:
                    restartInterval = (jpeg[segment] << 8) | jpeg[segment + 1];
                    break;
                case 0xDA:
                    scanStart = position + 2 + length;
                    break;
            }
            position += 2 + length;
        }
        if (type < 0 || scanStart < 0 || tables[0] == null || tables[1] == null)
        {
            throw new RtspBadRequestException("The frame is no baseline JPEG with 4:2:0 or 4:2:2 sampling");
        }
        int scanEnd = jpeg.Length >= 2 && jpeg[jpeg.Length - 2] == 0xFF && jpeg[jpeg.Length - 1] == 0xD9 ? jpeg.Length - 2 : jpeg.Length;
        var quantization = new byte[4 + 128];
        quantization[3] = 128;
        Buffer.BlockCopy(tables[0], 0, quantization, 4, 64);
        Buffer.BlockCopy(tables[1], 0, quantization, 68, 64);
        for (int offset = 0; offset < scanEnd - scanStart || offset == 0; )
        {
            var header = new byte[restartInterval > 0 ? 12 : 8];
            header[1] = (byte)(offset >> 16);
            header[2] = (byte)(offset >> 8);
            header[3] = (byte)offset;
            header[4] = (byte)(type + (restartInterval > 0 ? 64 : 0));
            header[5] = 255;
            header[6] = (byte)(width / 8);
            header[7] = (byte)(height / 8);
            if (restartInterval > 0)
            {
                header[8] = (byte)(restartInterval >> 8);
                header[9] = (byte)restartInterval;
                header[10] = 0xFF;
                header[11] = 0xFF;
            }
            int room = maxPayload - header.Length - (offset == 0 ? quantization.Length : 0);
            int count = Math.Min(room, scanEnd - scanStart - offset);
            var data = new ArraySegment<byte>(jpeg, scanStart + offset, count);
            payloads.Add(offset == 0 ? new[] { new ArraySegment<byte>(header), new ArraySegment<byte>(quantization), data } : new[] { new ArraySegment<byte>(header), data });
            offset += count;
            if (count == 0)
            {
                break;
            }
        }
    }

    private static byte[] SubArray(byte[] data, int offset, int length)
    {
        var result = new byte[length];
        Buffer.BlockCopy(data, offset, result, 0, length);
        return result;
    }
}
