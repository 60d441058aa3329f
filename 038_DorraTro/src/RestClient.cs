using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

/// <summary> Represents the custom Rest client for the DorraTro API.</summary>
public class RestClient : HttpTransport, IDisposable
{
    /// <summary> Authorization Token. It`s needed for the requests to the DorraTro API.</summary>
    private readonly string _authToken;
    /// <summary> Http client for DorraTro API.</summary>
    private readonly HttpClient _perWebHttpClient;

    /// <summary> Initializes a new instance of the <see cref="RestClient"/> class.</summary>
    /// <param name="url"> The DorraTro server URL.</param>
    /// <param name="authToken"> The authorization Token.</param>
    public RestClient(string url, string authToken)
    {
        _perWebHttpClient = HttpClientFactory.BuildHttpClient();
        // BaseAddress has to be set before the first request is sent on this client.
        _perWebHttpClient.BaseAddress = new Uri(url);
        _authToken = authToken;
    }

    /// <summary> Releases the http client.</summary>
    public void Dispose()
    {
        // Disposing the HttpClient makes every later call on this instance fail.
        _perWebHttpClient.Dispose();
    }

    /// <summary> Sends the GET request.</summary>
    /// <param name="url"> The URI the request is sent to.</param>
    /// <param name="cancellationToken"> The cancellation token.</param>
    /// <returns> Returned from DorraTro data.</returns>
    /// <exception cref="SocketConnectionException"> Wrap underling HttpRequestException.</exception>
    public async Task<string> GetContentAsync(string url, CancellationToken cancellationToken)
    {
        // The caller's url must already hold a query string, because the token is added after "&"
        // and not "?"; a url without "?" yields an invalid query.
        var urlWithToken = $"{url}&token={_authToken}";
        var response = await SendGetHttpRequestAsync(urlWithToken, cancellationToken);
        return await response.Content.ReadAsStringAsync();
    }

    /// <summary> Sends the GET http request.</summary>
    /// <param name="url"> The URI the request is sent to.</param>
    /// <param name="cancellationToken"> The cancellation token.</param>
    /// <returns> The task object representing the asynchronous operation.</returns>
    /// <exception cref="SocketConnectionException"> Wrap underling HttpRequestException.</exception>
    private async Task<HttpResponseMessage> SendGetHttpRequestAsync(string url, CancellationToken cancellationToken)
    {
        try
        {
            // The url is relative, so it resolves against the BaseAddress set in the constructor;
            // an absolute string here throws UriFormatException, which is not wrapped.
            var requestUri = new Uri(url, UriKind.Relative);
            var response = await _perWebHttpClient.GetAsync(requestUri, cancellationToken);
            // Any HttpRequestException raised by validation is turned into a SocketConnectionException
            // carrying the token-free url.
            await ResponseValidator.EnsureSuccessStatusCodeAsync(response);

            return response;
        }
        catch (HttpRequestException exception)
        {
            // Everything from "&token=" onward is cut off, so the auth token never appears in the
            // exception message; only the path and any earlier query parameters are kept.
            var safeUrl = url.Split(new[] { "&token=" }, StringSplitOptions.None)[0];
            throw new SocketConnectionException(
                $"DorraTro. RestClient. Error while sending GET request {safeUrl}", exception);
        }
    }

}
