/*
 * Sends XML-serialized GET and POST requests to a REST service. It concatenates a base address
 * with a relative path and uses fixed credentials, no proxy, and one timeout value. Responses are
 * deserialized with XmlSerializer into the requested class type. Constructor arguments are stored
 * once and shared by every request.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Клиент для REST-сервиса.
    /// </summary>
    public class RestClient
    {
        private readonly string _serverUri; // адрес сервиса
        private readonly NetworkCredential _credentials; // учетные данные для подключения к сервису
        private readonly int _timeoutMs; // таймаут соединения

        /// <summary>
        /// Only the address and credentials are checked. The timeout is passed to HttpWebRequest
        /// unchecked.
        /// </summary>
        public RestClient(string serverUri, NetworkCredential credentials, int timeoutMs)
        {
            if (serverUri == null)
                throw new ArgumentNullException("serverUri");

            if (credentials == null)
                throw new ArgumentNullException("credentials");

            _serverUri = serverUri;
            _credentials = credentials;
            _timeoutMs = timeoutMs;
        }

        /// <summary>
        /// Выполняет GET-запрос.
        /// </summary>
        /// <typeparam name="TResp"> Response type </typeparam>
        public TResp SendGetQuery<TResp>(string uri) where TResp : class
        {
            if (uri == null)
                throw new ArgumentNullException("uri");

            if (uri.Length == 0)
                throw new ArgumentException("uri");

            // The URL is plain string concatenation, so any slash between the base address and the
            // relative path must already be in one of them.
            var webRequest = (HttpWebRequest)WebRequest.Create(_serverUri + uri);
            webRequest.Credentials = _credentials;
            webRequest.Method = "GET";
            // A null Proxy makes the request bypass any system proxy settings.
            webRequest.Proxy = null;
            // The same value bounds both getting the response and each stream read or write.
            webRequest.ReadWriteTimeout = _timeoutMs;
            webRequest.Timeout = _timeoutMs;

            // GetResponse throws WebException for failed HTTP statuses, so only successful
            // responses reach the deserializer.
            using (var stream = ((HttpWebResponse)webRequest.GetResponse()).GetResponseStream())
            {
                var serializer = new XmlSerializer(typeof(TResp));
                return (TResp)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Выполняет POST-запрос.
        /// </summary>
        /// <typeparam name="TReq"> Request type </typeparam>
        /// <typeparam name="TResp"> Response type </typeparam>
        public TResp SendPostQuery<TReq, TResp>(string uri, TReq body) where TResp : class
        {
            if (uri == null)
                throw new ArgumentNullException("uri");

            if (uri.Length == 0)
                throw new ArgumentException("uri");

            if (body == null)
                throw new ArgumentNullException("body");

            // The request body is XML without a declaration. The empty namespace set stops the
            // serializer from adding xmlns:xsi and xmlns:xsd attributes.
            var serializer = new XmlSerializer(typeof(TReq));
            var settings = new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = true
            };

            using (var stringWriter = new StringWriter())
            using (var xmlWriter = XmlWriter.Create(stringWriter, settings))
            {
                var ns = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
                serializer.Serialize(xmlWriter, body, ns);

                byte[] requestBody;
                using (var memoryStream = new MemoryStream())
                {
                    // Encoding.UTF8 makes the writer emit a byte order mark before the XML. That
                    // mark is part of requestBody and is counted in ContentLength.
                    using (var streamWriter = new StreamWriter(memoryStream, Encoding.UTF8))
                    {
                        var str = stringWriter.ToString();
                        streamWriter.Write(str);
                    }

                    requestBody = memoryStream.ToArray();
                }

                var webRequest = (HttpWebRequest)WebRequest.Create(_serverUri + uri);
                webRequest.Credentials = _credentials;
                webRequest.Method = "POST";
                webRequest.Proxy = null;
                webRequest.ReadWriteTimeout = _timeoutMs;
                webRequest.Timeout = _timeoutMs;
                // ContentLength must be set before GetRequestStream, since HttpWebRequest sends
                // headers when the stream is opened.
                webRequest.ContentLength = requestBody.Length;
                webRequest.ContentType = "application/xml";

                using (var stream = webRequest.GetRequestStream())
                    stream.Write(requestBody, 0, requestBody.Length);

                using (var response = (HttpWebResponse)webRequest.GetResponse())
                using (var stream = response.GetResponseStream())
                {
                    // The response type can differ from the request type, so it gets its own
                    // serializer.
                    var responseSerializer = new XmlSerializer(typeof(TResp));
                    return (TResp)responseSerializer.Deserialize(stream);
                }
            }
        }
    }
}
