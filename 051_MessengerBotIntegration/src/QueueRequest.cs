using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.ClientServer;

/// <summary>An HTTP request to a server of the system under a user's credentials (see ApiAuthenticator).</summary>
internal class QueueRequest : AuthorizedHttpRequest
{
    public Task<HttpResponseMessage> GetAsync(string url)
    {
        return ApiAuthenticator.RestGetAsync(this, new ServerUrls(url, null), CancellationToken.None);
    }
}
