using System;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.ClientServer;

namespace Gardalor.Config
{
    /// <summary>
    /// Hands a web request the server got on to a service behind it (the archive service, the
    /// monitoring server) and answers with the service's answer.
    /// </summary>
    public class MonitoringClient
    {
        private const int RequestTimeoutMs = 30000;

        private readonly RawRequestContext _context;

        public MonitoringClient(RawRequestContext context)
        {
            _context = context;
        }

        /// <summary>Sends the request to the path and query of requestUrl on the service; false when the service did not answer.</summary>
        public async Task<bool> HandleRequest(ServerUrls serviceUrls, string requestUrl)
        {
            var requestUri = new Uri(requestUrl);
            return await ForwardAsync(serviceUrls.LocalUrl.TrimEnd('/') + requestUri.PathAndQuery);
        }

        /// <summary>Sends the request, with its own path and query, to the service; false when the service did not answer.</summary>
        public async Task<bool> FetchProxyRequest(ServerUrls serviceUrls, string path)
        {
            return await ForwardAsync(serviceUrls.LocalUrl.TrimEnd('/') + (path ?? _context.Request.AbsolutePath) + _context.Request.GetQuery());
        }

        private async Task<bool> ForwardAsync(string target)
        {
            try
            {
                await HttpResponseHelper.ForwardAsync(_context, new PlatformServices(), target, RequestTimeoutMs, CancellationToken.None);
                return true;
            }
            catch (System.Net.WebException exception)
            {
                LoggerFactory.LogException(exception, "The service did not answer");
                return false;
            }
        }
    }
}
