using System;
using Gardalor.Config;
using Gardalor.ClientServer.Rtsp.Utils;

/// <summary>
/// The video track of a source: its codec (the channel's stream format) as an RTP payload at 90 kHz
/// (H.264, H.265 and MPEG-4 as dynamic type 96, MJPEG as JPEG, type 26), under the control name that
/// SETUP names it by.
/// </summary>
internal class RtspTrack : IFrameSegment
{
    public const byte DynamicPayloadType = 96;
    public const byte JpegPayloadType = 26;
    public const int ClockRate = 90000;

    public RtspTrack(string trackId, VideoStreamFormats format)
    {
        TrackId = trackId;
        Format = format;
    }

    public string TrackId { get; }

    public VideoStreamFormats Format { get; }

    public byte PayloadType
    {
        get { return Format == VideoStreamFormats.MJPEG ? JpegPayloadType : DynamicPayloadType; }
    }

    /// <summary>Whether the track's frames can be sent as RTP; MJPEG only where the RTSP server's settings allow it.</summary>
    public static bool IsSupported(VideoStreamFormats format, bool isMjpegAllowed)
    {
        return format == VideoStreamFormats.H264 || format == VideoStreamFormats.H265 || format == VideoStreamFormats.MPEG4
               || format == VideoStreamFormats.MJPEG && isMjpegAllowed;
    }

    public string ToSdp()
    {
        string encoding;
        string parameters = null;
        switch (Format)
        {
            case VideoStreamFormats.H264:
                encoding = "H264";
                parameters = "packetization-mode=1";
                break;
            case VideoStreamFormats.H265:
                encoding = "H265";
                break;
            case VideoStreamFormats.MPEG4:
                encoding = "MP4V-ES";
                break;
            case VideoStreamFormats.MJPEG:
                encoding = "JPEG";
                break;
            default:
                throw new InvalidOperationException("No RTP payload for " + Format);
        }
        string newLine = RtspConstants.NewLine;
        return "m=video 0 RTP/AVP " + PayloadType + newLine
               + "a=rtpmap:" + PayloadType + " " + encoding + "/" + ClockRate + newLine
               + (parameters == null ? string.Empty : "a=fmtp:" + PayloadType + " " + parameters + newLine)
               + "a=control:" + TrackId + newLine;
    }
}
