using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;

/// <summary>
/// REST calls to a server of the system under a user's credentials (HTTP Basic): to its local
/// address, and to its external one when the local one cannot be reached.
/// </summary>
internal static class ApiAuthenticator
{
    private static readonly HttpClient Client = new HttpClient();

    public static void Authenticate(AuthorizedHttpRequest request, AuthInfo authInfo)
    {
        AuthorizationHelper.SetupUser(request, authInfo);
    }

    public static Task<HttpResponseMessage> RestGetAsync(AuthorizedHttpRequest request, ServerUrls urls, CancellationToken cancellationToken)
    {
        return AuthorizationHelper.GetResponseAsync(request, urls, cancellationToken);
    }

    public static Task<HttpResponseMessage> RestPostAsync(AuthorizedHttpRequest request, ServerUrls urls, HttpContent content, CancellationToken cancellationToken)
    {
        return SendAsync(request, HttpMethod.Post, urls, content, cancellationToken);
    }

    public static Task<HttpResponseMessage> RestPatchAsync(AuthorizedHttpRequest request, ServerUrls urls, HttpContent content, CancellationToken cancellationToken)
    {
        return SendAsync(request, new HttpMethod("PATCH"), urls, content, cancellationToken);
    }

    public static Task<HttpResponseMessage> RestDeleteAsync(AuthorizedHttpRequest request, ServerUrls urls, CancellationToken cancellationToken)
    {
        return SendAsync(request, HttpMethod.Delete, urls, null, cancellationToken);
    }

    private static async Task<HttpResponseMessage> SendAsync(AuthorizedHttpRequest request, HttpMethod method, ServerUrls urls, HttpContent content,
        CancellationToken cancellationToken)
    {
        try
        {
            return await Client.SendAsync(Message(request, method, urls.LocalUrl, content), cancellationToken);
        }
        catch (HttpRequestException) when (!string.IsNullOrEmpty(urls.ExternalUrl))
        {
            return await Client.SendAsync(Message(request, method, urls.ExternalUrl, content), cancellationToken);
        }
    }

    private static HttpRequestMessage Message(AuthorizedHttpRequest request, HttpMethod method, string url, HttpContent content)
    {
        var message = new HttpRequestMessage(method, url) { Content = content };
        if (request.AuthInfo != null)
        {
            string credentials = request.AuthInfo.UserName + ":" + request.AuthInfo.Password;
            message.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)));
        }
        return message;
    }
}
