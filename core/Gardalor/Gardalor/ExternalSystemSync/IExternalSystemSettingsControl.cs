namespace Gardalor.ExternalSystemSync
{
    /// <summary>An outside system's settings panel: it reads and writes that system's settings as JSON.</summary>
    public interface IExternalSystemSettingsControl
    {
        void SetInitialSettings(string settingsJsonString);

        string GetSettingsJsonString();
    }
}
