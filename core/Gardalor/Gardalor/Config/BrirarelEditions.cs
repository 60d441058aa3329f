namespace Gardalor.Config
{
    /// <summary>The editions of the server program: a general server, its base and free kinds, NVRs and the dispatcher server.</summary>
    public enum BrirarelEditions
    {
        General,
        ServerBase,
        ServerFree,
        Nvr,
        LinuxNVR,
        DispatcherServer
    }
}
