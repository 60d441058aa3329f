/*
 * Sends GET requests to a base address with an access token added as a query parameter.
 * CheckConnectionAsync and SendCommandAsync both go through SendGetAsync, which sends the request,
 * hands the response to HttpResponseReader.ReadApiResponseAsync, then checks the HTTP status.
 * Exception types for the client follow.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Maps the JSON fields "code" and "message" of a service reply.
/// </summary>
internal class ApiResponse {
    [JsonProperty("code")]
    public string Code {
        get;
        set;
    }
    [JsonProperty("message")]
    public string Message {
        get;
        set;
    }
}
public class SessionClient : IDeviceCommandSender, IDisposable {
    private readonly string accessToken;
    private readonly HttpClient httpClient;
    public SessionClient(string baseAddress, string accessToken) {
        this.accessToken = accessToken;
        httpClient = HttpClientFactory.BuildHttpClient();
        httpClient.BaseAddress = new Uri(baseAddress);
    }
    async public Task CheckConnectionAsync(CancellationToken cancellationToken) {
        // Asks for one record (page 1, size 1), so the check fetches as little data as possible.
        HttpResponseMessage response = await SendGetAsync("/api/device/accList?pageNo=1&pageSize=1&access_token=" + accessToken, cancellationToken);
        await HttpResponseReader.EnsureJsonResponseAsync(response);
    }
    public void Dispose() {
        httpClient.Dispose();
    }

    async public Task<string> SendCommandAsync(string url, CancellationToken cancellationToken) {
        // The token is joined with "&", so url must already hold a query string, for example
        // "/api/x?a=1" becomes "/api/x?a=1&access_token=T".
        string requestUrl = url + "&access_token=" + accessToken;
        HttpResponseMessage response = await SendGetAsync(requestUrl, cancellationToken);
        return await response.Content.ReadAsStringAsync();
    }
    async private Task<HttpResponseMessage> SendGetAsync(string relativePath, CancellationToken cancellationToken) {
        // Relative, so it resolves against the BaseAddress set in the constructor.
        Uri requestUri = new Uri(relativePath, UriKind.Relative);
        HttpRequestMessage request = new HttpRequestMessage() {Method = HttpMethod.Get, RequestUri = requestUri};
        HttpResponseMessage response;
        try {
            response = await httpClient.SendAsync(request, cancellationToken);
            await HttpResponseReader.ReadApiResponseAsync(response);
            // The status is checked after the body is read. A non-2xx status throws
            // HttpRequestException, which is wrapped below; other exception types pass through
            // unwrapped.
            response.EnsureSuccessStatusCode();
        }
        catch (HttpRequestException exception) {
            throw new ClientException("ZkBioSecurity. SessionClient. Error while sending GET request", exception);
        }
        return response;
    }
}
public class ClientException : Exception {
    public ClientException(string message) : base(message) {
    }
    public ClientException(string message, Exception innerException) : base(message, innerException) {
    }
}
public class ClientRequestException : Exception {
    public ClientRequestException(string message, Exception innerException) : base(message, innerException) {
    }
}
public class LoginSessionException : Exception {
    public LoginSessionException(string response) : base("ZkBioSecurity. Error creating login session. Response:" + response) {
    }
}
public class UnexpectedResponseException : Exception {
    public UnexpectedResponseException(string message) : base(message) {
    }
}
