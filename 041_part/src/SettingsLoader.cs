using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using ExternalSystemDataSync.Settings;

/// <summary>
/// Opens the face module of one synchronization for a run: the module its settings name, at the
/// server's REST API, signed in with the API account of the settings.
/// </summary>
internal class SettingsLoader
{
    private readonly string _apiUrl;
    private readonly ModuleSettings _moduleSettings;
    private readonly Guid _externalSystemId;

    /// <param name="apiUrl">The server's REST API root, ending with a slash (http://host:port/).</param>
    public SettingsLoader(string apiUrl, ModuleSettings moduleSettings, Guid externalSystemId)
    {
        _apiUrl = apiUrl.EndsWith("/") ? apiUrl : apiUrl + "/";
        _moduleSettings = moduleSettings;
        _externalSystemId = externalSystemId;
    }

    public Task<ExternalSystemSettings> LoadSettingsAsync()
    {
        var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(_moduleSettings.Login + ":" + _moduleSettings.Password));
        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", credentials);
        string module = _moduleSettings.ModuleName.ToString().ToLowerInvariant();
        return Task.FromResult(new ExternalSystemSettings(new FaceGroupsClient(module, _apiUrl, _externalSystemId, httpClient),
            new FaceModuleClient(module, _apiUrl, _externalSystemId, httpClient), httpClient));
    }
}
