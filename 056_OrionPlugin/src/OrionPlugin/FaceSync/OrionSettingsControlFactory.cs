using Gardalor;
using Gardalor.ExternalSystemSync;

/// <summary>
/// Creates the Orion Pro settings panel of the face synchronization.
/// </summary>
internal class OrionSettingsControlFactory : IExternalSystemSettingsControlFactory
{
    private readonly IJsonConverter _jsonConverter;

    public OrionSettingsControlFactory(IJsonConverter jsonConverter)
    {
        _jsonConverter = jsonConverter;
    }

    public IExternalSystemSettingsControl CreateControl()
    {
        return new OrionPlugin.FaceSync.OrionSettingsControl(_jsonConverter);
    }
}
