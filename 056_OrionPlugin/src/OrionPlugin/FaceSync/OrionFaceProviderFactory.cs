using System;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ExternalSystemSync;
using OrionPlugin.FaceSync.Settings;

/// <summary>
/// Connects the face synchronization to Orion Pro with the settings its settings panel wrote. The
/// persons and groups carry Orion Pro's id among the outside systems, which the face module's records
/// of the synchronization are kept under.
/// </summary>
internal class OrionFaceProviderFactory : IExternalFaceProviderFactory
{
    private readonly IJsonConverter _jsonConverter;

    public OrionFaceProviderFactory(IJsonConverter jsonConverter)
    {
        _jsonConverter = jsonConverter;
    }

    public Task<IExternalFaceProvider> CreateConnectionAsync(string settingsJsonString, Guid synchronizationId)
    {
        OrionSettings settings = _jsonConverter.DeserializeObj<OrionSettings>(settingsJsonString) ?? new OrionSettings();
        return OrionPersonProvider.CreateProviderAsync(settings, OrionSettings.SynchronizationId);
    }
}
