using System.Collections.Generic;

internal class PlayRequest : RtspRequest
{
    /// <summary>The session id the Setup answered, from the Session header (its ";timeout" part left out).</summary>
    public int Session { get; private set; }

    public static PlayRequest Parse(string message)
    {
        var request = new PlayRequest();
        if (!request.Read(message, "PLAY"))
        {
            return null;
        }
        string session = (request.GetHeader("Session") ?? string.Empty).Split(';')[0];
        int value;
        request.Session = int.TryParse(session, out value) ? value : -1;
        return request;
    }

    public RtspResponse CreateResponse(IEnumerable<PlayResponse.RtpInfo> rtpInfos)
    {
        return new PlayResponse(Url, CSeq, Session, rtpInfos);
    }
}
