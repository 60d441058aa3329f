internal class OptionsRequest : RtspRequest
{
    public static OptionsRequest Parse(string message)
    {
        var request = new OptionsRequest();
        return request.Read(message, "OPTIONS") ? request : null;
    }

    public RtspResponse CreateResponse()
    {
        return new OptionsResponse(CSeq);
    }
}
