internal class DescribeRequest : RtspRequest
{
    public static DescribeRequest Parse(string message)
    {
        var request = new DescribeRequest();
        return request.Read(message, "DESCRIBE") ? request : null;
    }

    /// <summary>The SDP of the source's tracks; the URL is the base the tracks' control names are under.</summary>
    public RtspResponse CreateResponse(string contentBase, IFrame source)
    {
        return new DescribeResponse(contentBase, CSeq, source);
    }
}
