using Gardalor;
using Gardalor.ExternalSystemSync;

/// <summary>
/// Creates the Parsec settings panel of the face synchronization.
/// </summary>
internal class ParsecSettingsControlFactory : IExternalSystemSettingsControlFactory
{
    private readonly IJsonConverter _jsonConverter;

    public ParsecSettingsControlFactory(IJsonConverter jsonConverter)
    {
        _jsonConverter = jsonConverter;
    }

    public IExternalSystemSettingsControl CreateControl()
    {
        return new ParsecPlugin.FaceSync.ParsecSettingsControl(_jsonConverter);
    }
}
