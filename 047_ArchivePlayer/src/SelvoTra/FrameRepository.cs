namespace SelvoTra
{
    /// <summary>The frames the viewers show: the player's viewers draw none (the renderer is not rebuilt), so it keeps none.</summary>
    internal class FrameRepository : IFrameRepository
    {
    }
}
