using System;
using Gardalor.Config;
using Gardalor.ClientServer.Rtsp.Utils;

/// <summary>
/// The video track of a source: its codec (the channel's stream format) as RTP payload type 96 at
/// 90 kHz, under the control name that SETUP names it by.
/// </summary>
internal class RtspTrack : IFrameSegment
{
    public const byte DynamicPayloadType = 96;
    public const int ClockRate = 90000;

    public RtspTrack(string trackId, VideoStreamFormats format)
    {
        TrackId = trackId;
        Format = format;
    }

    public string TrackId { get; }

    public VideoStreamFormats Format { get; }

    /// <summary>Whether the track's frames can be sent as RTP: H.264, H.265 and MPEG-4 video.</summary>
    public static bool IsSupported(VideoStreamFormats format)
    {
        return format == VideoStreamFormats.H264 || format == VideoStreamFormats.H265 || format == VideoStreamFormats.MPEG4;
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
            default:
                throw new InvalidOperationException("No RTP payload for " + Format);
        }
        string newLine = RtspConstants.NewLine;
        return "m=video 0 RTP/AVP " + DynamicPayloadType + newLine
               + "a=rtpmap:" + DynamicPayloadType + " " + encoding + "/" + ClockRate + newLine
               + (parameters == null ? string.Empty : "a=fmtp:" + DynamicPayloadType + " " + parameters + newLine)
               + "a=control:" + TrackId + newLine;
    }
}
