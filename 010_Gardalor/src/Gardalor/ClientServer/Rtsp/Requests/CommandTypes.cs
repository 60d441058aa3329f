namespace Gardalor.ClientServer.Rtsp.Requests
{
    /// <summary>The kind of a request that comes on the RTSP port, by its method.</summary>
    public enum CommandTypes
    {
        Unknown,
        Options,
        Describe,
        Setup,
        Play,
        Pause,
        Teardown,
        GetParameter,
        SetParameter,
        HttpGet,
        HttpPost
    }
}
