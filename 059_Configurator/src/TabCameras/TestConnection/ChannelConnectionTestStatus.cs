namespace Configurator.TabCameras.TestConnection
{
    /// <summary>
    /// NotYetRun is not the zero value, so a default status reads as Success.
    /// </summary>
    internal enum ChannelConnectionTestStatus
    {
        Success,
        NotYetRun,
        Failed
    }
}
