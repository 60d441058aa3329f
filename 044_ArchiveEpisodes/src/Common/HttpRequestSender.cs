using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;

namespace Common
{
    /// <summary>
    /// Sends HTTP requests to a server's REST endpoints with the user's credentials (basic
    /// authorization). A request goes to the local URL and, when that can't be reached, to the external
    /// one; with a proxy set it goes to the proxy's URLs with the same path.
    /// </summary>
    public class HttpRequestSender
    {
        private static readonly HttpClient Client = new HttpClient();
        private AuthInfo _authInfo;
        private ServerUrls _proxyUrls;

        public HttpRequestSender OverrideAuthInfo(AuthInfo authInfo)
        {
            _authInfo = authInfo;
            return this;
        }

        public HttpRequestSender UseProxy(ServerUrls proxyUrls)
        {
            _proxyUrls = proxyUrls;
            return this;
        }

        public Task<HttpResponseMessage> GetAsync(ServerUrls serverUrls, CancellationToken token)
        {
            return SendAsync(HttpMethod.Get, serverUrls, null, token);
        }

        public Task<HttpResponseMessage> PostAsync(ServerUrls serverUrls, HttpContent content, CancellationToken token)
        {
            return SendAsync(HttpMethod.Post, serverUrls, content, token);
        }

        public Task<HttpResponseMessage> DeleteAsync(ServerUrls serverUrls, HttpContent content, CancellationToken token)
        {
            return SendAsync(HttpMethod.Delete, serverUrls, content, token);
        }

        public Task<HttpResponseMessage> PatchAsync(ServerUrls serverUrls, HttpContent content, CancellationToken token)
        {
            return SendAsync(new HttpMethod("PATCH"), serverUrls, content, token);
        }

        private async Task<HttpResponseMessage> SendAsync(HttpMethod method, ServerUrls serverUrls, HttpContent content, CancellationToken token)
        {
            string localUrl = Redirect(serverUrls.LocalUrl, _proxyUrls?.LocalUrl);
            string externalUrl = Redirect(serverUrls.ExternalUrl, _proxyUrls?.ExternalUrl);
            byte[] body = content == null ? null : await content.ReadAsByteArrayAsync();
            try
            {
                return await Client.SendAsync(CreateMessage(method, localUrl, content, body), token);
            }
            catch (HttpRequestException) when (!string.IsNullOrEmpty(externalUrl))
            {
                return await Client.SendAsync(CreateMessage(method, externalUrl, content, body), token);
            }
        }

        private HttpRequestMessage CreateMessage(HttpMethod method, string url, HttpContent content, byte[] body)
        {
            var message = new HttpRequestMessage(method, url);
            if (body != null)
            {
                message.Content = new ByteArrayContent(body);
                message.Content.Headers.ContentType = content.Headers.ContentType;
            }
            if (_authInfo != null)
            {
                string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(_authInfo.UserName + ":" + _authInfo.Password));
                message.Headers.Authorization = new AuthenticationHeaderValue("Basic", credentials);
            }
            return message;
        }

        /// <summary>The URL with its scheme, host and port replaced by the proxy's.</summary>
        private static string Redirect(string url, string proxyBaseUrl)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(proxyBaseUrl))
            {
                return url;
            }
            var uri = new Uri(url);
            return proxyBaseUrl.TrimEnd('/') + uri.PathAndQuery;
        }
    }
}
