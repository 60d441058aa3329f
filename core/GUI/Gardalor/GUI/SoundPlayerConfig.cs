namespace Gardalor.GUI
{
    /// <summary>Whether a viewer plays its channel's sound, and how loud (0 to 100).</summary>
    public class SoundPlayerConfig
    {
        public bool IsEnabled { get; set; }

        public int Volume { get; set; }
    }
}
