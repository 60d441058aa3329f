using System;
using System.Runtime.InteropServices;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.PlatformInvoke.FFmpeg
{
    /// <summary>
    /// A decoder of FFmpeg (through the native wrapper McLibav): decodes a codec's frames and gives each
    /// picture in the pixel format and size asked for (the picture's own size when none is). It opens on
    /// Open or Configure (with the codec data), else at the first frame.
    /// </summary>
    public class FFmpegDecoder : IDisposable
    {
        private readonly FFmpegCodecId _codecId;
        private readonly McPixelFormats _pixelFormat;
        private readonly SwsFlags _scaling;
        private readonly Int32Size _outputSize;
        private readonly object _syncRoot = new object();
        private IntPtr _handle;

        public FFmpegDecoder(FFmpegCodecId codecId, McPixelFormats pixelFormat, IppScaleQuality scaleQuality, Int32Size outputSize)
        {
            _codecId = codecId;
            _pixelFormat = pixelFormat;
            _outputSize = outputSize;
            _scaling = scaleQuality == IppScaleQuality.IQ_NEAREST ? SwsFlags.SWS_POINT
                : scaleQuality == IppScaleQuality.IQ_BICUBIC ? SwsFlags.SWS_BICUBIC : SwsFlags.SWS_BILINEAR;
            Create();
        }

        /// <summary>The codec data the decoder was configured with.</summary>
        public byte[] EncodedData { get; private set; }

        public bool IsReady { get; private set; }

        /// <summary>The last decoded picture (replaced by the next decode).</summary>
        public byte[] Output { get; private set; }

        public bool HasFrame
        {
            get
            {
                lock (_syncRoot)
                {
                    return _handle != IntPtr.Zero && FFmpegNative.GetPicInfo(_handle);
                }
            }
        }

        public void Open()
        {
            lock (_syncRoot)
            {
                if (!IsReady)
                {
                    Create();
                    IsReady = FFmpegNative.Init(ref _handle) == 0;
                }
            }
        }

        public void Initialize()
        {
            Open();
        }

        /// <summary>Opens the decoder with the codec data (its headers); 0 on success.</summary>
        public int Configure(byte[] codecData)
        {
            lock (_syncRoot)
            {
                Close();
                Create();
                EncodedData = codecData;
                SetExtradata(codecData);
                int result = FFmpegNative.Init(ref _handle);
                IsReady = result == 0;
                return result;
            }
        }

        public DecodeStatus Decode(EncodedFrame frame, DecodeParameters parameters, ref DecodedFrame2 decodedFrame)
        {
            return DecodeFrame(frame, parameters, ref decodedFrame);
        }

        /// <summary>
        /// Decodes the frame; on a picture, Data holds it in the decoder's pixel format at the asked size (the
        /// parameters', else the decoder's, else the picture's own).
        /// </summary>
        public DecodeStatus DecodeFrame(EncodedFrame frame, DecodeParameters parameters, ref DecodedFrame2 decodedFrame)
        {
            lock (_syncRoot)
            {
                Open();
                IReferencedBytes bytes = frame.Data;
                GCHandle pinned = GCHandle.Alloc(bytes.Buffer, GCHandleType.Pinned);
                int result;
                try
                {
                    FFmpegNative.SetInputBuffer(ref _handle, pinned.AddrOfPinnedObject() + bytes.Offset, (uint)bytes.Length);
                    result = FFmpegNative.Decode(ref _handle);
                }
                finally
                {
                    pinned.Free();
                }
                if (result < 0)
                {
                    return DecodeStatus.Fail;
                }
                if (result == 0)
                {
                    return DecodeStatus.WaitingForDependencies;
                }

                Int32Size size = parameters != null && parameters.Size.Width > 0 ? parameters.Size : _outputSize;
                byte[] data = decodedFrame.Data;
                int length = 0;
                if (!Convert(ref data, ref length, size, _pixelFormat))
                {
                    return DecodeStatus.Fail;
                }
                Output = data;
                decodedFrame.Data = data;
                decodedFrame.FrameSize = new Int32Size(FFmpegNative.GetWidth(ref _handle), FFmpegNative.GetHeight(ref _handle));
                decodedFrame.DisplaySize = new Int32Size(FFmpegNative.GetOriginalWidth(ref _handle), FFmpegNative.GetOriginalHeight(ref _handle));
                decodedFrame.PixelFormat = _pixelFormat;
                decodedFrame.RequiredTypes = (parameters != null ? parameters.RequiredTypes : default(VideoRequiredTypes)) | VideoRequiredTypes.PrimaryPicture;
                SetOutputFormat(_pixelFormat, _outputSize);
                return DecodeStatus.Success;
            }
        }

        /// <summary>The bytes a picture takes in the decoder's output format (the last picture's size; 0 before one).</summary>
        public int GetRequiredSize(byte[] data)
        {
            lock (_syncRoot)
            {
                return HasFrame ? FFmpegNative.GetOutBufferSize(ref _handle) : 0;
            }
        }

        /// <summary>The last picture in the pixel format at the size (its own when empty); false when there is none.</summary>
        public bool ConvertFrame(ref byte[] buffer, ref int length, Int32Size size, McPixelFormats pixelFormat)
        {
            lock (_syncRoot)
            {
                bool converted = Convert(ref buffer, ref length, size, pixelFormat);
                SetOutputFormat(_pixelFormat, _outputSize);
                return converted;
            }
        }

        public bool ConvertToBytes(ref byte[] buffer, ref int length, Int32Size size, McPixelFormats pixelFormat)
        {
            return ConvertFrame(ref buffer, ref length, size, pixelFormat);
        }

        public bool CopyFrame(ref byte[] buffer, ref int length, Int32Size size, McPixelFormats pixelFormat)
        {
            return ConvertFrame(ref buffer, ref length, size, pixelFormat);
        }

        /// <summary>Drops the decoding state: the decoder starts again, open if it was, with its codec data.</summary>
        public void Flush()
        {
            lock (_syncRoot)
            {
                bool wasOpen = IsReady;
                Close();
                Create();
                if (wasOpen)
                {
                    SetExtradata(EncodedData);
                    IsReady = FFmpegNative.Init(ref _handle) == 0;
                }
            }
        }

        public void Reset()
        {
            Flush();
        }

        /// <summary>Frees the native decoder; a later Open, Configure or frame opens a new one.</summary>
        public void Release()
        {
            lock (_syncRoot)
            {
                Close();
            }
        }

        public void Dispose()
        {
            Release();
        }

        private void Create()
        {
            if (_handle == IntPtr.Zero && FFmpegNative.CreateEx(ref _handle, _codecId) != 0)
            {
                throw new GardalorException("FFmpeg has no decoder for " + _codecId);
            }
            SetOutputFormat(_pixelFormat, _outputSize);
        }

        private void Close()
        {
            if (_handle != IntPtr.Zero)
            {
                FFmpegNative.FreeDecoder(ref _handle);
                _handle = IntPtr.Zero;
            }
            IsReady = false;
        }

        private void SetExtradata(byte[] codecData)
        {
            if (codecData == null || codecData.Length == 0)
            {
                return;
            }
            GCHandle pinned = GCHandle.Alloc(codecData, GCHandleType.Pinned);
            try
            {
                FFmpegNative.SetExtradataBuffer(ref _handle, pinned.AddrOfPinnedObject(), (uint)codecData.Length);
            }
            finally
            {
                pinned.Free();
            }
        }

        private void SetOutputFormat(McPixelFormats pixelFormat, Int32Size size)
        {
            FFmpegNative.SetOutFrameFormat(ref _handle, _scaling, ToFFmpeg(pixelFormat), size.Width, size.Height);
        }

        private bool Convert(ref byte[] buffer, ref int length, Int32Size size, McPixelFormats pixelFormat)
        {
            if (_handle == IntPtr.Zero || !FFmpegNative.GetPicInfo(_handle))
            {
                return false;
            }
            SetOutputFormat(pixelFormat, size);
            int required = FFmpegNative.GetOutBufferSize(ref _handle);
            if (buffer == null || buffer.Length != required)
            {
                buffer = new byte[required];
            }
            GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                if (FFmpegNative.FillOutBuffer(ref _handle, pinned.AddrOfPinnedObject(), (uint)required) != 0)
                {
                    return false;
                }
            }
            finally
            {
                pinned.Free();
            }
            if (pixelFormat == McPixelFormats.Yv12)
            {
                SwapChromaPlanes(buffer, FFmpegNative.GetWidth(ref _handle), FFmpegNative.GetHeight(ref _handle));
            }
            length = required;
            return true;
        }

        /// <summary>YV12 keeps the Cr plane before the Cb plane, the other way round from FFmpeg's 4:2:0.</summary>
        private static void SwapChromaPlanes(byte[] buffer, int width, int height)
        {
            int luma = width * height;
            int chroma = ((width + 1) / 2) * ((height + 1) / 2);
            for (int i = 0; i < chroma; i++)
            {
                byte cb = buffer[luma + i];
                buffer[luma + i] = buffer[luma + chroma + i];
                buffer[luma + chroma + i] = cb;
            }
        }

        private static FFmpegPixelFormat ToFFmpeg(McPixelFormats pixelFormat)
        {
            switch (pixelFormat)
            {
                case McPixelFormats.PF_BGR32:
                    return FFmpegPixelFormat.AV_PIX_FMT_BGRA;
                case McPixelFormats.PF_YUV444:
                    return FFmpegPixelFormat.AV_PIX_FMT_YUV444P;
                case McPixelFormats.Yuy2:
                    return FFmpegPixelFormat.AV_PIX_FMT_YUYV422;
                case McPixelFormats.Yv12:
                    return FFmpegPixelFormat.AV_PIX_FMT_YUV420P;
                default:
                    return FFmpegPixelFormat.AV_PIX_FMT_BGR24;
            }
        }
    }
}
