using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Answers of the server's web handlers: errors, and requests handed on to another web server
    /// (the web gateway, the archive service, the monitoring server) whose answer goes back to the
    /// client as it came.
    /// </summary>
    public static class HttpResponseHelper
    {
        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { Timeout = Timeout.InfiniteTimeSpan };
        private static readonly string[] ContentHeaders = { "Content-Type", "Content-Length", "Content-Encoding", "Content-Disposition" };

        public static void AnswerWithError(RawHttpResponse response, HttpStatusCode statusCode, string message)
        {
            byte[] body = Encoding.UTF8.GetBytes(message);
            response.StatusCode = (int)statusCode;
            response.ContentType = "text/plain; charset=utf-8";
            response.SetContentLength(body.Length);
            response.GetOutputStream().Write(body, 0, body.Length);
        }

        /// <summary>Hands the request (its path and query) on to the gateway address and answers with the gateway's answer.</summary>
        public static void RedirectRequestToGatewayByAltNameWithTimeout(RawRequestContext context, PlatformServices platformServices,
            string gatewayUrl, int timeoutMs, CancellationToken cancellationToken)
        {
            string target = gatewayUrl.TrimEnd('/') + context.Request.AbsolutePath + context.Request.GetQuery();
            ForwardAsync(context, platformServices, target, timeoutMs, cancellationToken).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Sends the request to the target URL (method, headers, body) and copies the answer (status,
        /// headers, body) to the response. A target that cannot be reached in time throws WebException.
        /// </summary>
        internal static async Task ForwardAsync(RawRequestContext context, PlatformServices platformServices, string target,
            int timeoutMs, CancellationToken cancellationToken)
        {
            RawHttpRequest request = context.Request;
            var message = new HttpRequestMessage(new HttpMethod(request.HttpMethod), target);
            if (request.HttpMethod != "GET" && request.HttpMethod != "HEAD")
            {
                var body = new MemoryStream();
                request.GetInputStream().CopyTo(body);
                message.Content = new ByteArrayContent(body.ToArray());
                if (!string.IsNullOrEmpty(request.ContentType))
                {
                    message.Content.Headers.TryAddWithoutValidation("Content-Type", request.ContentType);
                }
            }
            foreach (string name in request.Headers.AllKeys.Where(name => name != null && !name.Equals("Host", StringComparison.OrdinalIgnoreCase)
                                                                         && !ContentHeaders.Contains(name, StringComparer.OrdinalIgnoreCase)))
            {
                message.Headers.TryAddWithoutValidation(name, request.Headers[name]);
            }
            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                timeout.CancelAfter(timeoutMs);
                HttpResponseMessage answer;
                try
                {
                    answer = await Client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, timeout.Token);
                }
                catch (Exception exception) when (exception is HttpRequestException || exception is OperationCanceledException)
                {
                    throw new WebException(target + " did not answer: " + exception.Message, exception);
                }
                using (answer)
                {
                    RawHttpResponse response = context.Response;
                    response.StatusCode = (int)answer.StatusCode;
                    foreach (var header in answer.Headers.Where(h => !h.Key.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase)
                                                                      && !h.Key.Equals("Connection", StringComparison.OrdinalIgnoreCase)))
                    {
                        response.AddHeader(header.Key, string.Join(",", header.Value));
                    }
                    if (answer.Content.Headers.ContentType != null)
                    {
                        response.ContentType = answer.Content.Headers.ContentType.ToString();
                    }
                    byte[] data = await answer.Content.ReadAsByteArrayAsync();
                    response.SetContentLength(data.Length);
                    using (ResponseOutputStream output = platformServices.CreateResponseOutputStream(response.GetOutputStream(), timeoutMs / 1000 + 1, 0))
                    {
                        output.Write(data, 0, data.Length, true);
                    }
                }
            }
        }
    }
}
