// Part of the exporter's stand-in: the decoding it hands to the program's own decoders (004, and the H.264
// decoder factory a codec wrapper module such as 009 registers).
using System;
using System.Collections.Generic;
using Gardalor.Decoders.CodecWrapper;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Gui.Exporting
{
    /// <summary>
    /// The frames of an export decoded into BGR24 pictures (rows of Width * 3 bytes) of the first picture's
    /// size: JPEG by the IPP JPEG decoder, its planes turned into BGR by FrameConverter; H.264 by the decoder
    /// of the codec wrapper's factory. A frame that does not decode is left out.
    /// </summary>
    internal class DecodedPictures
    {
        public int Width { get; private set; }

        public int Height { get; private set; }

        public List<byte[]> Pictures { get; } = new List<byte[]>();

        /// <summary>Null for H.264 when no module registered an H.264 decoder factory.</summary>
        public static DecodedPictures Decode(List<RawFrameWrapper> frames, bool jpeg)
        {
            var pictures = new DecodedPictures();
            if (jpeg)
            {
                var decoder = new IppJpegDecoder();
                foreach (RawFrameWrapper frame in frames)
                {
                    pictures.AddJpeg(decoder, frame.Data);
                }
                return pictures;
            }

            ICodecWrapperDecoderFabric fabric = PluginManager.GetInstance().CreateRealization<ICodecWrapperDecoderFabric>();
            if (fabric == null)
            {
                return null;
            }
            IVideoDecoder h264 = fabric.CreateDecoder(McPixelFormats.Rgb24, IppScaleQuality.IQ_BILINEAR, default(Int32Size));
            try
            {
                h264.Configure(frames[0].Data);
                var request = new DecodeRequest(default(Int32Size), VideoRequiredTypes.Cpu);
                var decoded = new DecodedFrame2();
                foreach (RawFrameWrapper frame in frames)
                {
                    var bytes = new ReferencedBytes(frame.Data, frame.Data.Length, null);
                    if (h264.DecodeFrame(new EncodedFrame(bytes), request, ref decoded) == DecodeStatus.Success)
                    {
                        pictures.Add((byte[])decoded.Data.Clone(), decoded.FrameSize.Width, decoded.FrameSize.Height, decoded.FrameSize.Width * 3);
                    }
                }
            }
            finally
            {
                h264.Release();
                (h264 as IDisposable)?.Dispose();
            }
            return pictures;
        }

        private void AddJpeg(IppJpegDecoder decoder, byte[] data)
        {
            byte[] bgr = FrameConverter.DecodeJpegToBgr(decoder, data, out int width, out int height, out int stride);
            if (bgr != null)
            {
                Add(bgr, width, height, stride);
            }
        }

        /// <summary>The picture's rows, at the first picture's size (scaled when another).</summary>
        private void Add(byte[] bgr, int width, int height, int stride)
        {
            if (Pictures.Count == 0)
            {
                Width = width;
                Height = height;
            }
            var picture = new byte[Width * Height * 3];
            if (width == Width && height == Height)
            {
                for (int y = 0; y < Height; y++)
                {
                    Buffer.BlockCopy(bgr, y * stride, picture, y * Width * 3, Width * 3);
                }
            }
            else
            {
                ImageScaler.ResizeBgr24(bgr, picture, 0, width, height, stride, Width, Height, Width * 3);
            }
            Pictures.Add(picture);
        }
    }
}
