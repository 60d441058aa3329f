using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;

/// <summary>
/// Sends requests to other servers under a user's credentials (HTTP basic authorization): to the
/// local address, and to the external one when the local address cannot be reached.
/// </summary>
public static class AuthorizationHelper
{
    private static readonly HttpClient Client = new HttpClient();

    public static void SetupUser(AuthorizedHttpRequest request, AuthInfo authInfo)
    {
        request.AuthInfo = authInfo;
    }

    public static void ApplyAuthorization(AuthorizedHttpRequest request, AuthInfo authInfo)
    {
        SetupUser(request, authInfo);
    }

    /// <summary>POSTs the content to the URL under the request's credentials.</summary>
    public static Task<HttpResponseMessage> PostAsync(AuthorizedHttpRequest request, string url, HttpContent content)
    {
        return Client.SendAsync(CreateMessage(request, HttpMethod.Post, url, content));
    }

    public static async Task<HttpResponseMessage> GetResponseAsync(AuthorizedHttpRequest request, ServerUrls urls, CancellationToken cancellationToken)
    {
        try
        {
            return await SendAsync(request, urls.LocalUrl, cancellationToken);
        }
        catch (HttpRequestException) when (!string.IsNullOrEmpty(urls.ExternalUrl))
        {
            return await SendAsync(request, urls.ExternalUrl, cancellationToken);
        }
    }

    /// <summary>GETs the URL (the local one, else the external one) and returns the body of a successful answer; a failed one throws.</summary>
    public static async Task<string> Request(AuthorizedHttpRequest request, ServerUrls urls, CancellationToken cancellationToken)
    {
        using (HttpResponseMessage response = await GetResponseAsync(request, urls, cancellationToken))
        {
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }
    }

    private static Task<HttpResponseMessage> SendAsync(AuthorizedHttpRequest request, string url, CancellationToken cancellationToken)
    {
        return Client.SendAsync(CreateMessage(request, HttpMethod.Get, url, null), cancellationToken);
    }

    private static HttpRequestMessage CreateMessage(AuthorizedHttpRequest request, HttpMethod method, string url, HttpContent content)
    {
        var message = new HttpRequestMessage(method, url) { Content = content };
        if (request.AuthInfo != null)
        {
            string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(request.AuthInfo.UserName + ":" + request.AuthInfo.Password));
            message.Headers.Authorization = new AuthenticationHeaderValue("Basic", credentials);
        }
        foreach (string name in request.GetHeaders().AllKeys)
        {
            message.Headers.TryAddWithoutValidation(name, request.GetHeaders()[name]);
        }
        return message;
    }
}
