namespace Configurator
{
    /// <summary>The camera features of the channels a settings page edits (see CameraFeaturesSettings).</summary>
    internal interface ICameraFeaturesSettings : CameraFeaturesSettings
    {
    }
}
