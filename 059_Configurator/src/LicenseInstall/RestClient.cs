/*
 * Sends XML-over-HTTP requests to one server. Each call appends the given path to the base URI,
 * authenticates with the stored credentials, bypasses any proxy, and uses one timeout for
 * connecting, reading and writing. GET deserializes the response body straight into the response
 * type. POST first serializes the body to XML, encodes it as UTF-8 and sends it, then reads the
 * response the same way. Neither method catches exceptions, so HTTP, timeout and XML errors reach
 * the caller.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Configurator.LicenseInstall
{
    public class RestClient
    {
        private readonly string _serverUri;
        private readonly NetworkCredential _credentials;
        private readonly int _timeoutMs;

        public RestClient(string serverUri, NetworkCredential credentials, int timeoutMs)
        {
            if (serverUri == null) throw new ArgumentNullException("serverUri");
            if (credentials == null) throw new ArgumentNullException("credentials");
            _serverUri = serverUri;
            _credentials = credentials;
            _timeoutMs = timeoutMs;
        }

        public TResp SendGetQuery<TResp>(string uri)
            where TResp : class
        {
            if (uri == null) throw new ArgumentNullException("uri");
            if (uri.Length == 0) throw new ArgumentException("uri");
            var request = (HttpWebRequest) WebRequest.Create(_serverUri + uri);
            request.Credentials = _credentials;
            request.Method = "GET";
            // A null proxy sends the request directly to the server instead of through the system
            // proxy.
            request.Proxy = null;
            request.ReadWriteTimeout = _timeoutMs;
            request.Timeout = _timeoutMs;
            using (Stream rs = ((HttpWebResponse) request.GetResponse()).GetResponseStream())
            {
                var xParser = new XmlSerializer(typeof (TResp));
                return (TResp) xParser.Deserialize(rs);
            }
        }

        public TResp SendPostQuery<TReq, TResp>(string uri, TReq body)
            where TResp : class
        {
            if (uri == null) throw new ArgumentNullException("uri");
            if (uri.Length == 0) throw new ArgumentException("uri");
            if (body == null) throw new ArgumentNullException("body");
            var xParser = new XmlSerializer(typeof (TReq));
            var settings = new XmlWriterSettings {Indent = true, OmitXmlDeclaration = true};
            using (var textWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
                {
                    // A namespace list holding only the empty name stops the serializer from
                    // declaring the xsi and xsd namespaces on the root. With OmitXmlDeclaration
                    // set as well, the body starts directly at the root element.
                    var ns = new XmlSerializerNamespaces(new[] {XmlQualifiedName.Empty});
                    xParser.Serialize(xmlWriter, body, ns);
                    using (var postStr = new MemoryStream())
                    {
                        // The StreamWriter is closed before ToArray so its buffer reaches the
                        // memory stream, and ToArray still works on the closed stream. With
                        // Encoding.UTF8 the writer also puts a byte-order mark first.
                        using (var sw = new StreamWriter(postStr, Encoding.UTF8))
                        {
                            string xmlStr = textWriter.ToString();
                            sw.Write(xmlStr);
                        }
                        byte[] data = postStr.ToArray();
                        var request = (HttpWebRequest) WebRequest.Create(_serverUri + uri);
                        request.Credentials = _credentials;
                        request.Method = "POST";
                        request.Proxy = null;
                        request.ReadWriteTimeout = _timeoutMs;
                        request.Timeout = _timeoutMs;
                        // ContentLength must hold the exact byte count before the request stream
                        // is opened.
                        request.ContentLength = data.Length;
                        request.ContentType = "application/xml";
                        using (Stream rs = request.GetRequestStream())
                        {
                            rs.Write(data, 0, data.Length);
                        }
                        using (var response = (HttpWebResponse) request.GetResponse())
                        {
                            using (Stream rs = response.GetResponseStream())
                            {
                                var xParser2 = new XmlSerializer(typeof (TResp));
                                return (TResp) xParser2.Deserialize(rs);
                            }
                        }
                    }
                }
            }
        }
    }
}
