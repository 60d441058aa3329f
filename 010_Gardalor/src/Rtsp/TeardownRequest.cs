internal class TeardownRequest : RtspRequest
{
    public static TeardownRequest Parse(string message)
    {
        var request = new TeardownRequest();
        return request.Read(message, "TEARDOWN") ? request : null;
    }

    public RtspResponse CreateResponse()
    {
        return new OkResponse(CSeq);
    }
}
