namespace Gardalor.GUI
{
    /// <summary>A channel's settings in a viewer cell.</summary>
    public class GUIChannelConfig
    {
        public SoundPlayerConfig SoundPlayer { get; set; } = new SoundPlayerConfig();
    }
}
