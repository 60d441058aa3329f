namespace Gardalor.PlatformInvoke.FFmpeg
{
    /// <summary>FFmpeg's codec ids (libavcodec's AVCodecID); the CODEC_ID_ names are the older spellings.</summary>
    public enum FFmpegCodecId
    {
        AV_CODEC_ID_MJPEG = 7,
        AV_CODEC_ID_MPEG4 = 12,
        AV_CODEC_ID_H264 = 27,
        CODEC_ID_MPEG4_I = AV_CODEC_ID_MPEG4,
        CODEC_ID_H264 = AV_CODEC_ID_H264
    }
}
