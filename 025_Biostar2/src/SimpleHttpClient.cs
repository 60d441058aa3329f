using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Requests to the Biostar 2 HTTP API within a session (the session id goes in the "bs-session-id"
/// header).
/// </summary>
public class SimpleHttpClient
{
    private readonly string _baseUrl;
    private readonly string _sessionId;

    public SimpleHttpClient(string baseUrl, string sessionId)
    {
        _baseUrl = baseUrl;
        _sessionId = sessionId;
    }

    /// <summary>
    /// GETs the path and returns the response body.
    /// </summary>
    public Task<string> ParseHttpResponse(string path)
    {
        return SendAsync(new HttpRequestMessage(HttpMethod.Get, _baseUrl + path), CancellationToken.None);
    }

    public Task<string> PostAsync(string path, CancellationToken cancellationToken)
    {
        return SendAsync(new HttpRequestMessage(HttpMethod.Post, _baseUrl + path), cancellationToken);
    }

    private async Task<string> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        request.Headers.Add(ApiClient.SessionIdHeader, _sessionId);
        using (HttpClient httpClient = HttpClientFactory.BuildHttpClient())
        using (request)
        using (HttpResponseMessage response = await httpClient.SendAsync(request, cancellationToken))
        {
            string body = await response.Content.ReadAsStringAsync();
            try
            {
                response.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException ex)
            {
                throw new RequestResponseException("Biostar. Request failed", ex, request.RequestUri.ToString(), body);
            }

            return body;
        }
    }
}
