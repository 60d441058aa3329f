using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The HTTP request a raw processor answers. Headers and parameters are copies the processor may
    /// change (for instance before it forwards the request to another server).
    /// </summary>
    public class RawHttpRequest
    {
        private readonly HttpListenerRequest _request;
        private string _rawContent;

        public RawHttpRequest(HttpListenerRequest request)
        {
            _request = request;
            Headers = new NameValueCollection(request.Headers);
            Parameters = new NameValueCollection(request.QueryString);
        }

        public NameValueCollection Headers { get; }

        /// <summary>The query string parameters.</summary>
        public NameValueCollection Parameters { get; }

        public string RawUrl
        {
            get { return _request.RawUrl; }
        }

        public string HttpMethod
        {
            get { return _request.HttpMethod; }
        }

        public string Method
        {
            get { return _request.HttpMethod; }
        }

        public string AbsolutePath
        {
            get { return _request.Url.AbsolutePath; }
        }

        public bool IsSecureConnection
        {
            get { return _request.IsSecureConnection; }
        }

        public string ContentType
        {
            get { return _request.ContentType; }
        }

        public Stream InputStream
        {
            get { return _request.InputStream; }
        }

        public IPEndPoint RemoteEndPoint
        {
            get { return _request.RemoteEndPoint; }
        }

        public IPEndPoint LocalEndPoint
        {
            get { return _request.LocalEndPoint; }
        }

        public Stream GetInputStream()
        {
            return _request.InputStream;
        }

        public NameValueCollection GetQueryString()
        {
            return Parameters;
        }

        public NameValueCollection GetParameters()
        {
            return Parameters;
        }

        public NameValueCollection GetHeaders()
        {
            return Headers;
        }

        public string GetRawUrl()
        {
            return _request.RawUrl;
        }

        /// <summary>The full URL the client asked for.</summary>
        public string GetUrl()
        {
            return _request.Url.ToString();
        }

        /// <summary>The query part of the URL, with its leading '?' (empty when there is none).</summary>
        public string GetQuery()
        {
            return _request.Url.Query;
        }

        /// <summary>The host and port the client addressed.</summary>
        public string GetHost()
        {
            return _request.Url.Authority;
        }

        public string GetHostName()
        {
            return _request.Url.Host;
        }

        /// <summary>A line for the log: method, URL and the client's address.</summary>
        public string GetRequestInfo()
        {
            return _request.HttpMethod + " " + _request.RawUrl + " from " + _request.RemoteEndPoint;
        }

        /// <summary>The request body as text; read once, later calls return the same text.</summary>
        public string GetRawContent()
        {
            if (_rawContent == null)
            {
                using (var reader = new StreamReader(_request.InputStream, _request.ContentEncoding ?? Encoding.UTF8))
                {
                    _rawContent = reader.ReadToEnd();
                }
            }
            return _rawContent;
        }
    }
}
