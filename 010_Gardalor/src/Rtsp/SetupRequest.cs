using System;

/// <summary>
/// SETUP of one track: its URL is the source's URL with "/" and the track's control name after it; the
/// Transport header asks for RTP over the RTSP connection (interleaved channels).
/// </summary>
internal class SetupRequest : RtspRequest
{
    public string SourceUrl { get; private set; }

    public string TrackId { get; private set; }

    /// <summary>Whether the client asked for RTP over TCP on this connection, the only transport served.</summary>
    public bool IsInterleaved { get; private set; }

    public byte InterleavedFrom { get; private set; }

    public byte InterleavedTo { get; private set; }

    public static SetupRequest Parse(string message)
    {
        var request = new SetupRequest();
        if (!request.Read(message, "SETUP"))
        {
            return null;
        }
        int slash = request.Url.LastIndexOf('/');
        if (slash < 0 || slash == request.Url.Length - 1)
        {
            return null;
        }
        request.SourceUrl = request.Url.Substring(0, slash);
        request.TrackId = request.Url.Substring(slash + 1);
        string transport = request.GetHeader("Transport") ?? string.Empty;
        request.IsInterleaved = transport.IndexOf("RTP/AVP/TCP", StringComparison.OrdinalIgnoreCase) >= 0;
        request.InterleavedTo = 1;
        foreach (string part in transport.Split(';'))
        {
            if (part.StartsWith("interleaved=", StringComparison.OrdinalIgnoreCase))
            {
                string[] channels = part.Substring("interleaved=".Length).Split('-');
                byte from, to;
                if (!byte.TryParse(channels[0], out from))
                {
                    return null;
                }
                request.InterleavedFrom = from;
                request.InterleavedTo = channels.Length > 1 && byte.TryParse(channels[1], out to) ? to : (byte)(from + 1);
            }
        }
        return request;
    }

    public RtspResponse CreateResponse(int session, byte interleavedFrom, byte interleavedTo)
    {
        return new SetupResponse(CSeq, session, interleavedFrom, interleavedTo);
    }
}
