using System;

namespace Gardalor.Decoders.Decoders.Video.Common
{
    /// <summary>
    /// A video decoder. A decoder overrides the calls it has; the others are not supported. The codec's
    /// decoders are configured with the codec data (Configure) and asked for frames (DecodeFrame, the cached
    /// and dependent forms) and for the picture in another format (ExportFrame); the stream decoders take
    /// frames (Decode and its forms) and give the picture (Output, TryConvertFrame).
    /// </summary>
    public abstract class IVideoDecoder
    {
        public virtual byte[] EncodedData => throw new NotSupportedException();

        public virtual bool IsInitialized => throw new NotSupportedException();

        public virtual byte[] Output => throw new NotSupportedException();

        public virtual bool IsFrameReady => throw new NotSupportedException();

        /// <summary>0 on success, else the decoder's error code.</summary>
        public virtual int Configure(byte[] codecData) => throw new NotSupportedException();

        public virtual DecodeStatus DecodeFrame(EncodedFrame encodedFrame, DecodeRequest request, ref DecodedFrame2 decodedFrame) => throw new NotSupportedException();

        public virtual DecodeStatus DecodeFrameCached(EncodedFrame encodedFrame, DecodeRequest request, ref DecodedFrame2 decodedFrame) => throw new NotSupportedException();

        /// <summary>Decodes a frame that others depend on, for the decoder's state only.</summary>
        public virtual DecodeStatus DecodeDependent(EncodedFrame encodedFrame, DecodeRequest request, ref DecodedFrame2 decodedFrame) => throw new NotSupportedException();

        public virtual DecodeStatus DecodeBuffered(EncodedFrame encodedFrame, DecodeRequest request, ref DecodedFrame2 decodedFrame) => throw new NotSupportedException();

        public virtual bool ExportFrame(ref byte[] buffer, ref int length, Int32Size size) => throw new NotSupportedException();

        public virtual void Release() => throw new NotSupportedException();

        public virtual int GetRequiredSize(byte[] data) => throw new NotSupportedException();

        public virtual DecodeStatus Decode(EncodedFrame frame, DecodingTarget target, ref DecodedFrame2 decoded) => throw new NotSupportedException();

        public virtual DecodeStatus DecodeCopy(EncodedFrame frame, DecodingTarget target, ref DecodedFrame2 decoded) => throw new NotSupportedException();

        public virtual DecodeStatus DecodeUnsupported(EncodedFrame frame, DecodingTarget target, ref DecodedFrame2 decoded) => throw new NotSupportedException();

        public virtual bool TryConvertFrame(ref byte[] buffer, ref int bufferSize, Int32Size size) => throw new NotSupportedException();

        public virtual void Flush() => throw new NotSupportedException();
    }
}
