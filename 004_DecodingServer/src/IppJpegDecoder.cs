/// <summary>
/// Decodes JPEG data through the IppJpegNative calls: each decode reads the header with
/// GetJpegInfo, rejects unknown sampling or non-positive sizes, sizes its buffers from the header,
/// then pins them and calls DecodeJpeg. DecodeFrameFull returns both pixel rows and component
/// planes, and rebuilds the planes from the pixels when the flag from DecodeJpeg is zero;
/// DecodeCoefficientData returns only the plane buffer. scaledBuffer is the only state, shared by
/// every DecodeFrameFull call on the instance and dropped by Reset. Both methods catch all
/// exceptions, log them and return false.
/// </summary>
public class IppJpegDecoder : VideoDecoder
{
    /// <summary>
    /// Scratch BGR image at the aligned size, used only by the plane-rebuild path; it is kept
    /// between calls and replaced whenever its length no longer matches.
    /// </summary>
    private byte[] scaledBuffer;

    public override bool IsSupported
    {
        get
        {
            return true;
        }
    }

    public override void Reset()
    {
        this.scaledBuffer = null;
    }

    public virtual unsafe bool DecodeFrameFull(Gardalor.IReferencedBytes data, ref byte[] image, ref byte[] planes, ref Gardalor.Ipp_JPEG_SAMPLING sampling, ref int channels, ref int alignedWidth, ref int alignedHeight, ref int width, ref int height, ref int stride)
    {
        double quality = 0.0;
        // Null input returns false before any ref argument is written.
        if (data == null)
        {
            return false;
        }
        bool result;
        try
        {
            // Pins the input from its Offset; an offset outside the buffer throws, and the catch
            // turns that into false.
            fixed (byte* source = &data.Buffer[data.Offset])
            {
                int jpegWidth = 0;
                int jpegHeight = 0;
                int jpegChannels;
                int precision;
                Gardalor.Ipp_JPEG_COLOR color;
                Gardalor.Ipp_JPEG_SAMPLING jpegSampling;
                Gardalor.Ipp_JPEG_MODE mode;
                int status = IppJpegNative.GetJpegInfo(source, data.Length, &jpegWidth, &jpegHeight, &jpegChannels, &color, &jpegSampling, &mode, &precision);
                if (status != 0)
                {
                    result = false;
                }
                else
                {
                    if (jpegSampling == Gardalor.Ipp_JPEG_SAMPLING.JS_OTHER || jpegWidth <= 0 || jpegHeight <= 0 || jpegChannels <= 0)
                    {
                        result = false;
                    }
                    else
                    {
                        // The ref outputs are written here, before the size checks and the decode,
                        // so a later failure still leaves the caller holding the new header
                        // values.
                        sampling = jpegSampling;
                        channels = jpegChannels;
                        width = jpegWidth;
                        height = jpegHeight;
                        stride = IntegerMath.GetStride(width, channels * 8);
                        alignedWidth = IntegerMath.AlignUp(width, 8);
                        alignedHeight = IntegerMath.AlignUp(height, 8);
                        // Computed in long so a huge header cannot wrap around; sizes beyond
                        // int.MaxValue are rejected.
                        long pixelsSize = (long)height * stride;
                        int planesSize = GetBufferSize(sampling, alignedWidth, alignedHeight, channels);
                        if (planesSize < 0 || stride <= 0 || pixelsSize > int.MaxValue)
                        {
                            result = false;
                        }
                        else
                        {
                            byte[] pixels;
                            // The caller's image is reused only when its byte length is exact;
                            // otherwise a new array is decoded into, and image is replaced only on
                            // success.
                            if (image != null && image.Length == pixelsSize)
                            {
                                pixels = image;
                            }
                            else
                            {
                                pixels = new byte[(int)pixelsSize];
                            }
                            // Unlike image, planes is replaced before decoding, so a failed decode
                            // can still hand back a new array.
                            if (planes == null || planes.Length != planesSize)
                            {
                                planes = new byte[planesSize];
                            }
                            // One-byte flag written by DecodeJpeg; a zero sends three-channel
                            // pictures through the rebuild below.
                            byte[] planesFilled = new byte[1];
                            fixed (byte* pixelsBase = pixels, planesBase = planes, planesFilledPtr = planesFilled)
                            {
                                byte* pixelsPtr = pixelsBase;
                                byte* planesPtr = planesBase;
                                int pixelsStride = stride;
                                status = IppJpegNative.DecodeJpeg(source, data.Length, 1, &pixelsPtr, &jpegWidth, &jpegHeight, &pixelsStride, &planesPtr, planesFilledPtr, &quality);
                            }
                            // A status of -666 is accepted just like 0.
                            if (status != 0 && status != -666)
                            {
                                result = false;
                            }
                            else
                            {
                                image = pixels;
                                // Rebuild path: the decoded BGR pixels, width by height, are
                                // scaled bilinearly to the aligned size and then split into planes
                                // by ConvertBgrToPlanar, so sampling becomes JS_444 whatever the
                                // header said.
                                if (image != null && planesFilled[0] == 0 && channels == 3)
                                {
                                    DecoderLogs.GetLogger("ErrorDecoder").LogDebug("Old flag.JPEG 6.1 is not correctly projected");
                                    int scaledStride = IntegerMath.GetStride(alignedWidth, 24);
                                    long scaledSize = (long)scaledStride * alignedHeight;
                                    if (this.scaledBuffer == null || this.scaledBuffer.Length != scaledSize)
                                    {
                                        this.scaledBuffer = new byte[scaledSize];
                                    }
                                    ImageScaler.Resize(image, this.scaledBuffer, 0, width, height, 3, IntegerMath.GetStride(width, 24), alignedWidth, alignedHeight, scaledStride, Gardalor.IppScaleQuality.IQ_BILINEAR);
                                    channels = 3;
                                    sampling = Gardalor.Ipp_JPEG_SAMPLING.JS_444;
                                    PlaneConverter.ConvertBgrToPlanar(this.scaledBuffer, alignedWidth, alignedHeight, scaledStride, ref planes);
                                }
                                result = true;
                            }
                        }
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            // Any exception is logged at info level and becomes false; ref arguments written
            // before it keep their new values.
            DecoderLogs.GetLogger("ErrorDecoder").LogInfoException(ex, "Error with full decoding frame JPEG");
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Makes the same header checks as DecodeFrameFull, but calls DecodeJpeg with 2 in place of 1
    /// and no pixel buffer, and only the plane-sized buffer comes back.
    /// </summary>
    public virtual unsafe bool DecodeCoefficientData(Gardalor.IReferencedBytes data, ref byte[] coefficients, ref Gardalor.Ipp_JPEG_SAMPLING sampling, ref int channels, ref int alignedWidth, ref int alignedHeight)
    {
        double quality = 0.0;
        if (data == null)
        {
            return false;
        }
        bool result;
        try
        {
            fixed (byte* source = &data.Buffer[data.Offset])
            {
                int jpegWidth = 0;
                int jpegHeight = 0;
                int jpegChannels;
                int precision;
                Gardalor.Ipp_JPEG_COLOR color;
                Gardalor.Ipp_JPEG_SAMPLING jpegSampling;
                Gardalor.Ipp_JPEG_MODE mode;
                int status = IppJpegNative.GetJpegInfo(source, data.Length, &jpegWidth, &jpegHeight, &jpegChannels, &color, &jpegSampling, &mode, &precision);
                if (status != 0)
                {
                    result = false;
                }
                else
                {
                    if (jpegSampling == Gardalor.Ipp_JPEG_SAMPLING.JS_OTHER || jpegWidth <= 0 || jpegHeight <= 0 || jpegChannels <= 0)
                    {
                        result = false;
                    }
                    else
                    {
                        // sampling, channels and the aligned sizes are written before the buffer
                        // is sized, so they change even if the method then fails.
                        sampling = jpegSampling;
                        channels = jpegChannels;
                        int stride = IntegerMath.GetStride(jpegWidth, channels * 8);
                        alignedWidth = IntegerMath.AlignUp(jpegWidth, 8);
                        alignedHeight = IntegerMath.AlignUp(jpegHeight, 8);
                        int bufferSize = GetBufferSize(sampling, alignedWidth, alignedHeight, channels);
                        if (bufferSize < 0)
                        {
                            result = false;
                        }
                        else
                        {
                            // A fresh buffer is made on every call, and coefficients is replaced
                            // only on success, so the caller's array is never reused or partly
                            // overwritten.
                            byte[] buffer = new byte[bufferSize];
                            byte[] planesFilled = new byte[1];
                            fixed (byte* bufferBase = buffer, planesFilledPtr = planesFilled)
                            {
                                byte* pixelsPtr = null;
                                byte* bufferPtr = bufferBase;
                                status = IppJpegNative.DecodeJpeg(source, data.Length, 2, &pixelsPtr, &jpegWidth, &jpegHeight, &stride, &bufferPtr, planesFilledPtr, &quality);
                            }
                            if (status != 0 && status != -666)
                            {
                                result = false;
                            }
                            else
                            {
                                // Unlike DecodeFrameFull, a zero flag is only logged here, and the
                                // buffer is returned as decoded.
                                if (planesFilled[0] == 0)
                                {
                                    DecoderLogs.GetLogger("ErrorDecoder").LogDebug("Old flag.JPEG 6.1 is not correctly projected");
                                }
                                coefficients = buffer;
                                result = true;
                            }
                        }
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            DecoderLogs.GetLogger("ErrorDecoder").LogInfoException(ex, "Error JPEG CD");
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Returns the plane buffer size for a sampling, or -1 for non-positive inputs, for JS_244 or
    /// any other unlisted sampling, or for a size past int.MaxValue.
    /// </summary>
    private static int GetBufferSize(Gardalor.Ipp_JPEG_SAMPLING sampling, int width, int height, int channels)
    {
        if (width <= 0 || height <= 0 || channels <= 0)
        {
            return -1;
        }
        long area = (long)width * height;
        long size;
        switch (sampling)
        {
        case Gardalor.Ipp_JPEG_SAMPLING.JS_444:
            size = area * channels;
            break;
        // 4:2:2 is sized like 4:4:4, area times channels, which leaves room for full-size planes.
        case Gardalor.Ipp_JPEG_SAMPLING.JS_422:
            size = area * channels;
            break;
        case Gardalor.Ipp_JPEG_SAMPLING.JS_411:
            // JS_411 ignores channels: one full Y plane plus two quarter planes, area*3/2 rounded
            // up. For 16 by 8, area is 128 and 384/2 + 384%2 gives 192, that is 128 + 32 + 32.
            size = area * 3 / 2 + area * 3 % 2;
            break;
        case Gardalor.Ipp_JPEG_SAMPLING.JS_244:
            size = -1;
            break;
        default:
            size = -1;
            break;
        }
        // area is a long, so this check catches sizes that would overflow int.
        if (size > int.MaxValue)
        {
            return -1;
        }
        return (int)size;
    }
}
