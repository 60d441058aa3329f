using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;

using Gardalor.ClientServer.ClientLib;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// One request to a server and the objects the server sends back (see RequestSerializer). Opening
    /// the connection sends the request; a server that cannot be reached, or answers with an error
    /// status, gives a ServerConnectionException; an exception object sent by the server is thrown.
    /// </summary>
    public class ArchiveConnection : IDisposable
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private readonly HttpResponseMessage _response;
        private readonly StreamReader _reader;

        public ArchiveConnection(Request request)
        {
            string url = request.ServerUrls.LocalUrl + RequestSerializer.RequestPath;
            var message = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(RequestSerializer.Serialize(request), Encoding.UTF8, "application/json")
            };
            try
            {
                using (var timeout = new CancellationTokenSource(request.TimeoutMs))
                {
                    _response = Client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, timeout.Token)
                        .GetAwaiter().GetResult();
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is OperationCanceledException)
            {
                IsServerReached = false;
                throw new ServerConnectionException("Server " + url + " is not reachable: " + ex.Message, ex);
            }
            if (!_response.IsSuccessStatusCode)
            {
                var status = _response.StatusCode;
                _response.Dispose();
                throw new ServerConnectionException("Server " + url + " answered " + (int)status + " " + status);
            }
            IsServerReached = true;
            ServerProtocolVersion = HeaderValue(RequestSerializer.ProtocolVersionHeader);
            ServerProductType = HeaderValue(RequestSerializer.ProductTypeHeader);
            _reader = new StreamReader(_response.Content.ReadAsStreamAsync().GetAwaiter().GetResult(), Encoding.UTF8);
        }

        /// <summary>The last request reached its server (true until a request fails to).</summary>
        public static bool IsServerReached { get; private set; } = true;

        /// <summary>The protocol version the server named in its answer; null when it named none.</summary>
        public string ServerProtocolVersion { get; }

        /// <summary>The product type the server named in its answer; null when it named none.</summary>
        public string ServerProductType { get; }

        /// <summary>The next object the server sent; null when the server has sent everything.</summary>
        public object ReceiveObject()
        {
            string line;
            try
            {
                do
                {
                    line = _reader.ReadLine();
                }
                while (line != null && line.Length == 0);
            }
            catch (IOException ex)
            {
                throw new ServerConnectionException("Connection to the server is broken: " + ex.Message, ex);
            }
            if (line == null)
            {
                return null;
            }
            object value = RequestSerializer.Deserialize(line);
            var error = value as Exception;
            if (error != null)
            {
                throw error;
            }
            return value;
        }

        /// <summary>The server's answer to a request that has one.</summary>
        public object GetResult()
        {
            return ReceiveObject();
        }

        /// <summary>Sends the request and reads the answer; returns the error instead of throwing it.</summary>
        public static Exception SendRequest(Request request)
        {
            try
            {
                using (var connection = new ArchiveConnection(request))
                {
                    connection.GetResult();
                }
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        /// <summary>Sends the request and returns the server's answer.</summary>
        public static object ExecuteRequest(Request request)
        {
            using (var connection = new ArchiveConnection(request))
            {
                return connection.GetResult();
            }
        }

        /// <summary>True when servers are reached through proxy URLs (systems joined through the cloud).</summary>
        public static bool IsProxyEnabled()
        {
            return ServerUrlAppender.HasServerUrls();
        }

        public static ServerUrls GetProxyAvailableServerUrls(Guid serverId)
        {
            return ServerUrlAppender.GetServerUrls(serverId);
        }

        private string HeaderValue(string name)
        {
            System.Collections.Generic.IEnumerable<string> values;
            return _response.Headers.TryGetValues(name, out values) ? string.Join(",", values) : null;
        }

        public void Dispose()
        {
            _reader?.Dispose();
            _response?.Dispose();
        }
    }
}
