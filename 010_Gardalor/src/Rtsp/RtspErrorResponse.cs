using Gardalor.ClientServer.Rtsp.Utils;

/// <summary>An RTSP error answer: the status line, the CSeq and any further header lines.</summary>
internal class RtspErrorResponse : CSeqResponse
{
    private readonly int _statusCode;
    private readonly string _reason;
    private readonly string _headers;

    public RtspErrorResponse(int cseq, int statusCode, string reason, string headers = null)
        : base(cseq)
    {
        _statusCode = statusCode;
        _reason = reason;
        _headers = headers;
    }

    public override string Serialize()
    {
        return string.Format("RTSP/1.0 {1} {2}{0}CSeq: {3}{0}{4}{0}", RtspConstants.NewLine, _statusCode, _reason, CSeq,
            string.IsNullOrEmpty(_headers) ? string.Empty : _headers + RtspConstants.NewLine);
    }
}
