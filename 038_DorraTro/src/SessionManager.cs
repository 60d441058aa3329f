/*
 * Obtains a login token from a remote service by posting stored credentials as JSON to an auth
 * endpoint over http or https. SessionClient builds its root URI once in the constructor and keeps
 * one HttpClient per instance. CreateSessionAsync posts the request, reads the body and then
 * passes the response to ResponseValidator, which turns failure statuses into typed exceptions
 * carrying the JSON "error" text. The token is read from the body only after that check passes.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using ExternalSystems.Common;
using Newtonsoft.Json;

internal class SessionClient
{
    private readonly string _username;
    private readonly string _password;
    private readonly HttpClient _httpClient;
    private readonly string _rootUri;

    public SessionClient(string host, string username, string password, bool isSecureConnection)
    {
        _username = username;
        _password = password;
        var _protocol = isSecureConnection ? "https" : "http";
        _rootUri = _protocol + "://" + host;
        _httpClient = HttpClientFactory.BuildHttpClient();
    }

    public static SessionClient FromSettings(DorraTro.Settings.GeneralSettings.DorraTroGeneralSettings generalSettings)
    {
        return new SessionClient(generalSettings.Host, generalSettings.UserName, generalSettings.Password, generalSettings.IsSecureConnectionEnabled);
    }

    public async Task<string> CreateSessionAsync(CancellationToken cancellationToken)
    {
        var requestUri = _rootUri + "/api/system/auth";

        var jsonRequest = JsonConvert.SerializeObject(new
        {
            login = _username,
            password = _password,
            uid = ""
        });

        var content = new StringContent(jsonRequest);
        // Set explicitly because StringContent otherwise declares text/plain.
        content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

        string responseAsString;
        try
        {
            var response = await _httpClient.PostAsync(requestUri, content, cancellationToken);
            // The body is read before validation so it can be parsed for the token once the status
            // check passes.
            responseAsString = await response.Content.ReadAsStringAsync();
            // A non-success status is turned into HttpUnauthorizedException (401) or
            // ExternalSystemException; only HttpRequestException is wrapped below, so these pass through
            // unwrapped.
            await ResponseValidator.EnsureSuccessStatusCodeAsync(response);
        }
        catch (HttpRequestException exception)
        {
            // Only transport-level failures are wrapped here, with the original kept as the inner
            // exception.
            throw new SocketConnectionException("DorraTro. SessionManager. Error creating login session", exception);
        }

        var token = JsonConvert.DeserializeObject<AuthTokenDto>(responseAsString).Token;

        DorraTroPlugin.Logger.LogDebug("Successfully created session");

        return token;
    }
}

internal class ErrorResponse
{
    [JsonProperty("error")]
    public string Error { get; set; }
}

internal static class ResponseValidator
{
    /// <summary>
    /// Wrapper for HttpResponseMessage.EnsureSuccessStatusCode() with more infomative exception messages
    /// </summary>
    public static async Task EnsureSuccessStatusCodeAsync(HttpResponseMessage response)
    {
        // Any 2xx status returns without reading the body.
        if (response.IsSuccessStatusCode) return;

        var responseAsString = await response.Content.ReadAsStringAsync();
        // A null deserialization result is tolerated by the null-conditional access below, giving
        // messages with empty error text.
        var errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(responseAsString);

        // A 401 gets its own exception type, while any other failure status, such as 500, becomes
        // ExternalSystemException.
        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            throw new HttpUnauthorizedException("(DorraTro. Error creating login session. Response: " + errorResponse?.Error + ")");

        throw new ExternalSystemException("(" + errorResponse?.Error + ")");
    }
}
