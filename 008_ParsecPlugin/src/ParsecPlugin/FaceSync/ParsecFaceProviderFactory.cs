using System;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ExternalSystemSync;
using ParsecPlugin.FaceSync.Settings;

/// <summary>
/// Connects the face synchronization to Parsec with the settings its settings panel wrote. The persons
/// and groups carry Parsec's id among the outside systems, which the face module's records of the
/// synchronization are kept under.
/// </summary>
internal class ParsecFaceProviderFactory : IExternalFaceProviderFactory
{
    private readonly IJsonConverter _jsonConverter;

    public ParsecFaceProviderFactory(IJsonConverter jsonConverter)
    {
        _jsonConverter = jsonConverter;
    }

    public Task<IExternalFaceProvider> CreateConnectionAsync(string settingsJsonString, Guid synchronizationId)
    {
        ParsecSettings settings = _jsonConverter.DeserializeObj<ParsecSettings>(settingsJsonString) ?? new ParsecSettings();
        return ParsecFaceProvider.CreateProviderAsync(settings, ParsecSettings.Id);
    }
}
