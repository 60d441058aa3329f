namespace SelvoTra
{
    /// <summary>
    /// The archive services: the player's own (the local archive's frames and intervals) are registered
    /// by SelvoTraModule.
    /// </summary>
    internal class ArchiveModule : ModuleBase
    {
    }
}
