namespace Gardalor.GUI
{
    /// <summary>A viewer's grid: one channel (m1x1) or several; Archive: one channel's archive (the archive player).</summary>
    public enum ChannelDisplayModes
    {
        m1x1,
        m2x2,
        m3x3,
        m4x4,
        Archive
    }
}
