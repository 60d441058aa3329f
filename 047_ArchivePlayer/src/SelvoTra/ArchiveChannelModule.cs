namespace SelvoTra
{
    /// <summary>
    /// The archive channel's playing: the player's channel is played by LocalArchFramesReceiver, which
    /// its receiver factory makes over the archive MainWindow opened.
    /// </summary>
    internal class ArchiveChannelModule : ModuleBase
    {
    }
}
