/*
 * Moves decoded video frames through memory laid out as a size-prefixed header followed by
 * converted pixel data. The writer fills a region sized by GetBufferSize, and both calls must use
 * the same convertor so the size and the written data agree. The reader opens a shared memory
 * block under its lease, reads the header, and wraps the bytes after the header as a frame. Only
 * DecodedVideoFrame is supported; any other frame type raises ArgumentOutOfRangeException.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.DecodingSystem;
using Gardalor.Decoders.DecodingServer.Common.Serializing;

internal class DecodedFrameSerializer
{
    /// <summary>
    /// The marshaled size of this build's header structure; a header written by another build may
    /// declare a different size in its prefix.
    /// </summary>
    public int HeaderSize
    {
        get
        {
            return Marshal.SizeOf<DecodedVideoFrameHeader>();
        }
    }

    public DecodedFrame DeserializeFrame(SharedMemoryBlock unsafeArray)
    {
        if (unsafeArray == null)
        {
            throw new ArgumentNullException("unsafeArray");
        }
        try
        {
            using (SharedMemoryStream stream = unsafeArray.Open())
            {
                IntPtr intPtr = stream.Address;
                int remainingSize = stream.Size;
                DecodedVideoFrameHeader header = this._headerDeserializer.Deserialize(ref intPtr, ref remainingSize);
                // Bytes actually taken by the header, which comes from its size prefix. With a
                // 1000-byte stream and a 64-byte header, remainingSize ends at 936 and size is 64,
                // so the frame block starts at offset 64.
                int size = stream.Size - remainingSize;
                using (SharedMemoryBlock frameBlock = unsafeArray.CreateSubBlock(size))
                {
                    return this.CreateFrame(header, frameBlock);
                }
            }
        }
        catch (InvalidDataException ex)
        {
            throw new DecodedFrameSerializerException("Error Reseserialization Header", ex);
        }
    }

    public int GetBufferSize(DecodedFrame decodedFrame, DecodedVideoFramesConvertor decodedVideoFramesConvertor)
    {
        if (decodedFrame == null)
        {
            throw new ArgumentNullException("decodedFrame");
        }
        if (decodedVideoFramesConvertor == null)
        {
            throw new ArgumentNullException("decodedVideoFramesConvertor");
        }
        DecodedVideoFrame videoFrame = decodedFrame as DecodedVideoFrame;
        if (videoFrame != null)
        {
            return this.GetVideoFrameBufferSize(videoFrame, decodedVideoFramesConvertor);
        }
        throw new ArgumentOutOfRangeException("decodedFrame");
    }

    public void WriteFrame(DecodedFrame decodedFrame, IUnsafeBytes unsafeBytes, DecodedVideoFramesConvertor decodedVideoFramesConvertor)
    {
        if (decodedFrame == null)
        {
            throw new ArgumentNullException("decodedFrame");
        }
        if (unsafeBytes == null)
        {
            throw new ArgumentNullException("unsafeBytes");
        }
        if (decodedVideoFramesConvertor == null)
        {
            throw new ArgumentNullException("decodedVideoFramesConvertor");
        }
        DecodedVideoFrame videoFrame = decodedFrame as DecodedVideoFrame;
        if (videoFrame != null)
        {
            this.WriteVideoFrame(videoFrame, unsafeBytes, decodedVideoFramesConvertor);
            return;
        }
        throw new ArgumentOutOfRangeException("decodedFrame");
    }

    private void WriteVideoFrame(DecodedVideoFrame videoFrame, IUnsafeBytes unsafeBytes, DecodedVideoFramesConvertor convertor)
    {
        int scaledWidth = convertor.Parameters.ScaledWidth;
        int scaledHeight = convertor.Parameters.ScaledHeight;
        McPixelFormats pixelFormat;
        // A YUV444 target forces that format into the header; otherwise the header records the
        // frame's own pixel format.
        if (convertor.Parameters.PixelFormat == McPixelFormats.YUV444)
        {
            pixelFormat = McPixelFormats.YUV444;
        }
        else
        {
            pixelFormat = ((IVideoFrame)videoFrame).GetPixelFormat();
        }
        int stride = convertor.GetStride(videoFrame);
        DecodedVideoFrameHeader header = new DecodedVideoFrameHeader(videoFrame, videoFrame.GetTimestamp(), ((IVideoFrame)videoFrame).GetSourceSize(), scaledWidth, scaledHeight, pixelFormat, stride);
        IntPtr ptr = unsafeBytes.Ptr;
        // The header is written at the region's start, and the pixel data goes right after it at
        // header.StructureSize.
        Marshal.StructureToPtr<DecodedVideoFrameHeader>(header, ptr, true);
        using (IUnsafeBytes frameBytes = unsafeBytes.CreateSubBytes(header.StructureSize))
        {
            convertor.Convert(videoFrame, frameBytes);
        }
    }

    private SharedMemoryFrame CreateFrame(DecodedVideoFrameHeader header, SharedMemoryBlock frameBlock)
    {
        return new SharedMemoryVideoFrame(header, frameBlock);
    }

    private int GetVideoFrameBufferSize(DecodedVideoFrame videoFrame, DecodedVideoFramesConvertor convertor)
    {
        // Header plus one stride per scaled row, for example 64 + 480 × 2560 = 1228864 bytes.
        return this.HeaderSize + convertor.Parameters.ScaledHeight * convertor.GetStride(videoFrame);
    }

    private readonly BackwardCompatibilityStructureDeserializer<DecodedVideoFrameHeader> _headerDeserializer = new BackwardCompatibilityStructureDeserializer<DecodedVideoFrameHeader>();
}
