namespace Gardalor.Config
{
    /// <summary>The video format of a camera stream.</summary>
    public enum VideoStreamFormats
    {
        NOT_SELECTED,
        H264,
        H265,
        MJPEG,
        MPEG4,
        MxPeg,
        NVR_HIK,
        H261,
        JpegRtp,
        Onvif,
        manual,
        IofIpofIof,
        IofIhpofIof,

        // Names the screens and the storage give the same formats.
        Unknown = NOT_SELECTED,
        Undefined = NOT_SELECTED,
        Undef = NOT_SELECTED,
        UNKNOWN = NOT_SELECTED,
        None = NOT_SELECTED,
        mi0 = NOT_SELECTED,
        _default = NOT_SELECTED,
        Mpeg4 = MPEG4,
        MJPG = MJPEG,
        Jpeg = MJPEG,
        JPEG = MJPEG,
    }
}
