namespace Gardalor.ExternalSystemSync
{
    /// <summary>Makes a new settings panel of one outside system.</summary>
    public interface IExternalSystemSettingsControlFactory
    {
        IExternalSystemSettingsControl CreateControl();
    }
}
