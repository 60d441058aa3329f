/*
 * Converts decoded pictures between pixel layouts: it rescales BGR24, turns YCbCr 4:2:0 into BGR,
 * expands 4:2:0 planes to full-size 4:4:4 planes, and turns the planes from IppJpegDecoder into
 * BGR. Every method that fills a DecodedFrame2 calls EnsureBuffer first and then sets Width,
 * Height and PixelFormat, so frame.Buffer is reused across frames only while its byte length stays
 * exactly the same. Planar data is laid out as whole planes one after another: Y, then Cb, then
 * Cr. DecodeJpegToBgr chains DecodeFrameFull, CopyPlanes and ConvertToBgr, and always feeds the
 * last step three full planes.
 */
using Gardalor;

public static class FrameConverter
{
    /// <summary>
    /// The size is one stride of width pixels at the format's bit depth, times height rows. A
    /// buffer of any other length, larger ones too, is replaced, so callers must not keep the old
    /// array; a reused buffer keeps its old bytes until they are overwritten.
    /// </summary>
    public static void EnsureBuffer(int width, int height, McPixelFormats pixelFormat, ref byte[] buffer)
    {
        int size = IntegerMath.GetStride(width, PixelFormatInfo.GetBitsPerPixel(pixelFormat)) * height;
        if (buffer == null || buffer.Length != size)
        {
            buffer = new byte[size];
        }
    }

    public static void ConvertFrame(ref DecodedFrame2 frame)
    {
        // Only BGR24 sources are scaled; any other source format throws before the frame is
        // changed.
        if (frame.SourcePixelFormat != McPixelFormats.PF_BGR24)
        {
            throw new System.ArgumentOutOfRangeException("FramePixelFormat");
        }
        McPixelFormats pixelFormat = McPixelFormats.PF_BGR24;
        // The output size is the target size aligned by AlignSize with 8, and the frame reports
        // this aligned size, not TargetSize.
        Int32Size size = IntegerMath.AlignSize(frame.TargetSize, 8);
        EnsureBuffer(size.Width, size.Height, pixelFormat, ref frame.Buffer);
        frame.Width = size.Width;
        frame.Height = size.Height;
        frame.PixelFormat = pixelFormat;
        int width = frame.SourceSize.Width;
        int height = frame.SourceSize.Height;
        // Source and target strides are computed separately because the source keeps its own size
        // while the target takes the aligned one.
        int sourceStride = IntegerMath.GetStride(width, PixelFormatInfo.GetBitsPerPixel(frame.SourcePixelFormat));
        int targetWidth = frame.Width;
        int targetHeight = frame.Height;
        int targetStride = IntegerMath.GetStride(targetWidth, PixelFormatInfo.GetBitsPerPixel(frame.PixelFormat));
        ImageScaler.ResizeBgr24(frame.SourceBuffer, frame.Buffer, 0, width, height, sourceStride, targetWidth, targetHeight, targetStride);
    }

    public static void ConvertYCbCr420ToBgr(byte[] source, int width, int height, ref DecodedFrame2 frame)
    {
        McPixelFormats pixelFormat = McPixelFormats.PF_BGR24;
        EnsureBuffer(width, height, pixelFormat, ref frame.Buffer);
        frame.Width = width;
        frame.Height = height;
        frame.PixelFormat = pixelFormat;
        // A nonzero status from the converter is only logged; the frame already carries its new
        // size and format, and no exception reaches the caller.
        if (ColorConverter.YCbCr420ToBgr(source, width, height, frame.Buffer) != 0)
        {
            DecoderLogs.ReportError("YCbCr420_To_BGR_Safe");
        }
    }

    /// <summary>
    /// The source holds a full Y plane followed by quarter-size Cb and Cr planes; the result holds
    /// three full-size planes at 0, ySize and 2*ySize.
    /// </summary>
    public unsafe static void Expand420Planes(byte[] source, int width, int height, ref DecodedFrame2 frame)
    {
        McPixelFormats pixelFormat = McPixelFormats.PF_YUV444;
        EnsureBuffer(width, height, pixelFormat, ref frame.Buffer);
        frame.Width = width;
        frame.Height = height;
        frame.PixelFormat = pixelFormat;
        byte[] dstImage = frame.Buffer;
        int ySize = width * height;
        int chromaSize = width * height >> 2;
        int chromaWidth = width >> 1;
        int chromaHeight = height >> 1;
        System.Buffer.BlockCopy(source, 0, dstImage, 0, ySize);
        fixed (byte* cbSource = &source[ySize])
        {
            fixed (byte* crSource = &source[ySize + chromaSize])
            {
                fixed (byte* cbTarget = &dstImage[ySize])
                {
                    fixed (byte* crTarget = &dstImage[ySize << 1])
                    {
                        // Each chroma sample fills a 2x2 block. With width 4 and height 2, ySize
                        // is 8, chromaWidth 2 and chromaHeight 1, and the Cb sample at j 1, i 0
                        // lands at cbTarget offsets 2 and 3 on row 0 and 6 and 7 on row 1.
                        for (int i = 0; i < chromaHeight; i++)
                        {
                            for (int j = 0; j < chromaWidth; j++)
                            {
                                byte cb = cbSource[j + i * chromaWidth];
                                cbTarget[(j + i * width) << 1] = cb;
                                cbTarget[((j + i * width) << 1) + 1] = cb;
                                cbTarget[(j << 1) + ((i << 1) + 1) * width] = cb;
                                cbTarget[(j << 1) + ((i << 1) + 1) * width + 1] = cb;
                                byte cr = crSource[j + i * chromaWidth];
                                crTarget[(j + i * width) << 1] = cr;
                                crTarget[((j + i * width) << 1) + 1] = cr;
                                crTarget[(j << 1) + ((i << 1) + 1) * width] = cr;
                                crTarget[(j << 1) + ((i << 1) + 1) * width + 1] = cr;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks the native converter from the sampling and channel count and returns its status. Only
    /// 4:4:4 with three channels, 4:2:2 with three and 4:4:4 with one are handled; any other pair,
    /// JS_411 among them, returns -1 without touching destination.
    /// </summary>
    public static int ConvertToBgr(byte[] source, Ipp_JPEG_SAMPLING sampling, int channels, int width, int height, byte[] destination)
    {
        int result;
        if (sampling == Ipp_JPEG_SAMPLING.JS_444 && channels == 3)
        {
            result = IppJpegNative.YCbCr444ToBgr(source, width, height, destination);
        }
        else
        {
            if (sampling == Ipp_JPEG_SAMPLING.JS_422 && channels == 3)
            {
                result = IppJpegNative.YCbCr422ToBgr(source, width, height, destination);
            }
            else
            {
                if (sampling == Ipp_JPEG_SAMPLING.JS_444 && channels == 1)
                {
                    result = IppJpegNative.GrayToBgr(source, width, height, destination);
                }
                else
                {
                    result = -1;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// A JPEG picture decoded by the decoder into BGR rows of stride bytes: its planes copied to full size
    /// (CopyPlanes), then turned into BGR (ConvertToBgr). Null when it does not decode.
    /// </summary>
    public static byte[] DecodeJpegToBgr(IppJpegDecoder decoder, byte[] data, out int width, out int height, out int stride)
    {
        byte[] image = null, planes = null;
        Ipp_JPEG_SAMPLING sampling = Ipp_JPEG_SAMPLING.JS_OTHER;
        int channels = 0, alignedWidth = 0, alignedHeight = 0, imageStride = 0;
        width = height = 0;
        stride = 0;
        // On failure null comes back with stride 0, but width and height may already hold the
        // header's size, because DecodeFrameFull writes them before its later checks.
        if (!decoder.DecodeFrameFull(new ReferencedBytes(data, data.Length, null), ref image, ref planes, ref sampling, ref channels,
                ref alignedWidth, ref alignedHeight, ref width, ref height, ref imageStride))
        {
            return null;
        }
        // full is sized for three planes at the aligned size, the layout CopyPlanes produces for
        // every pair it handles; an unhandled pair leaves it all zero.
        var full = new byte[alignedWidth * alignedHeight * 3];
        CopyPlanes(planes, sampling, channels, alignedWidth, alignedHeight, full);
        // The BGR result is alignedWidth by alignedHeight, so callers step through rows by this
        // stride while width and height give the picture's own size inside it.
        stride = IntegerMath.GetStride(alignedWidth, 24);
        var bgr = new byte[stride * alignedHeight];
        // The planes are already full size, so the conversion always runs as 4:4:4 with three
        // channels; a nonzero status yields null.
        return ConvertToBgr(full, Ipp_JPEG_SAMPLING.JS_444, 3, alignedWidth, alignedHeight, bgr) == 0 ? bgr : null;
    }

    /// <summary>
    /// Expands decoded planes into three full-size planes at 0, ySize and 2*ySize of destination;
    /// any sampling and channel pair not handled below leaves destination untouched.
    /// </summary>
    public unsafe static void CopyPlanes(byte[] source, Ipp_JPEG_SAMPLING sampling, int channels, int width, int height, byte[] destination)
    {
        int ySize = width * height;
        int chromaSize = width * height >> 2;
        int chromaWidth = width >> 1;
        int chromaHeight = height >> 1;
        if (sampling == Ipp_JPEG_SAMPLING.JS_444 && channels == 3)
        {
            // The planes are already full size, so the whole source is copied, and destination
            // must be at least source.Length bytes.
            System.Buffer.BlockCopy(source, 0, destination, 0, source.Length);
            return;
        }
        if (sampling == Ipp_JPEG_SAMPLING.JS_444 && channels == 1)
        {
            System.Buffer.BlockCopy(source, 0, destination, 0, ySize);
            // Gray input: both chroma planes are filled with 128, the middle of the 8-bit range,
            // so the later conversion gives gray BGR.
            int planesEnd = ySize * 3;
            for (int i = ySize; i < planesEnd; i++)
            {
                destination[i] = 128;
            }
            return;
        }
        if (sampling == Ipp_JPEG_SAMPLING.JS_422 && channels == 3)
        {
            System.Buffer.BlockCopy(source, 0, destination, 0, ySize);
            fixed (byte* cbSource = &source[ySize])
            {
                // For 4:2:2 each chroma plane is half width and full height, so Cr starts ySize/2
                // bytes after Cb.
                fixed (byte* crSource = &source[ySize + ySize / 2])
                {
                    fixed (byte* cbTarget = &destination[ySize])
                    {
                        fixed (byte* crTarget = &destination[ySize << 1])
                        {
                            // Each chroma sample is repeated across two neighbouring pixels of the
                            // same row; with width 4, the Cb sample at k 1, j 0 fills cbTarget
                            // offsets 2 and 3.
                            for (int j = 0; j < height; j++)
                            {
                                for (int k = 0; k < chromaWidth; k++)
                                {
                                    byte cb = cbSource[k + j * chromaWidth];
                                    cbTarget[(k << 1) + j * width] = cb;
                                    cbTarget[(k << 1) + j * width + 1] = cb;
                                    byte cr = crSource[k + j * chromaWidth];
                                    crTarget[(k << 1) + j * width] = cr;
                                    crTarget[(k << 1) + j * width + 1] = cr;
                                }
                            }
                        }
                    }
                }
            }
            return;
        }
        // This branch reads quarter-size chroma planes and fills 2x2 blocks, the same layout
        // Expand420Planes handles.
        if (sampling == Ipp_JPEG_SAMPLING.JS_411 && channels == 3)
        {
            System.Buffer.BlockCopy(source, 0, destination, 0, ySize);
            fixed (byte* cbSource = &source[ySize])
            {
                fixed (byte* crSource = &source[ySize + chromaSize])
                {
                    fixed (byte* cbTarget = &destination[ySize])
                    {
                        fixed (byte* crTarget = &destination[ySize << 1])
                        {
                            for (int l = 0; l < chromaHeight; l++)
                            {
                                for (int m = 0; m < chromaWidth; m++)
                                {
                                    byte cb = cbSource[m + l * chromaWidth];
                                    // Row 2l receives offsets (m<<1) + 2l*width and the one after
                                    // it, and row (l<<1)|1 receives the same two columns one row
                                    // lower.
                                    cbTarget[(m << 1) + l * width * 2] = cb;
                                    cbTarget[(m << 1) + l * width * 2 + 1] = cb;
                                    cbTarget[(m << 1) + (l << 1 | 1) * width] = cb;
                                    cbTarget[(m << 1) + (l << 1 | 1) * width + 1] = cb;
                                    byte cr = crSource[m + l * chromaWidth];
                                    crTarget[(m << 1) + l * width * 2] = cr;
                                    crTarget[(m << 1) + l * width * 2 + 1] = cr;
                                    crTarget[(m << 1) + (l << 1 | 1) * width] = cr;
                                    crTarget[(m << 1) + (l << 1 | 1) * width + 1] = cr;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
