// Stands in for the SOAP web servers of outside systems (their own services are not here): an HTTP
// listener on 127.0.0.1 that takes a SOAP 1.1 or 1.2 envelope, hands the path, the credentials of
// HTTP Basic and the body's operation element to the stand-in's handler, and wraps the handler's
// answer (or a fault) in an envelope of the request's version. Each request is answered on its own
// task, so a handler may wait (a pull point's long poll). Json() turns the objects a test puts in
// (JSON) into the XML elements of an answer.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Stubs.HttpStandIn;

namespace Stubs.SoapService
{
    public sealed class SoapServer : IDisposable
    {
        private static readonly XNamespace Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Soap12 = "http://www.w3.org/2003/05/soap-envelope";

        private readonly HttpStandInListener _listener;
        private readonly Func<SoapRequest, XElement> _handler;
        private readonly Func<string, bool> _requireBasic;

        /// <summary>
        /// The handler answers the operation's body element (null for an empty body) or throws
        /// SoapFaultException; a request to a path requireBasic names, without HTTP Basic
        /// credentials, gets a 401.
        /// </summary>
        public SoapServer(Func<SoapRequest, XElement> handler, Func<string, bool> requireBasic = null, int port = 0)
        {
            _handler = handler;
            _requireBasic = requireBasic ?? (path => false);
            _listener = new HttpStandInListener(port, context => Task.Run(() =>
            {
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("SOAP stand-in: " + ex.Message);
                    context.Response.Abort();
                }
            }));
        }

        public int Port => _listener.Port;

        public string Url => "http://127.0.0.1:" + Port;

        public void Dispose()
        {
            _listener.Dispose();
        }

        /// <summary>
        /// An element of the namespace with the JSON value inside: objects as child elements by
        /// property name, arrays as repeated elements of the property's name, true/false and dates
        /// in their XML forms.
        /// </summary>
        public static XElement Json(XName name, JToken value)
        {
            var element = new XElement(name);
            switch (value?.Type)
            {
                case null:
                case JTokenType.Null:
                    break;
                case JTokenType.Object:
                    foreach (JProperty property in ((JObject)value).Properties())
                    {
                        XName childName = name.Namespace + property.Name;
                        if (property.Value is JArray array)
                        {
                            element.Add(array.Select(item => Json(childName, item)));
                        }
                        else
                        {
                            element.Add(Json(childName, property.Value));
                        }
                    }
                    break;
                case JTokenType.Boolean:
                    element.Value = (bool)value ? "true" : "false";
                    break;
                case JTokenType.Date:
                    element.Value = ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fffffffK");
                    break;
                default:
                    element.Value = value.ToString();
                    break;
            }

            return element;
        }

        private void Answer(HttpListenerContext context)
        {
            string user = null, password = null;
            string authorization = context.Request.Headers["Authorization"];
            if (authorization != null && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                string[] parts = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2);
                user = parts[0];
                password = parts.Length > 1 ? parts[1] : string.Empty;
            }

            if (_requireBasic(context.Request.Url.AbsolutePath) && user == null)
            {
                context.Response.StatusCode = 401;
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"stand-in\"");
                context.Response.Close();
                return;
            }

            XDocument envelope;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                envelope = XDocument.Parse(reader.ReadToEnd());
            }

            XNamespace soap = envelope.Root.Name.Namespace;
            XElement operation = envelope.Root.Element(soap + "Body")?.Elements().FirstOrDefault();
            var request = new SoapRequest(context.Request.Url.AbsolutePath, operation, user, password,
                envelope.Root.Element(soap + "Header"));
            XElement body;
            int status = 200;
            try
            {
                body = _handler(request);
            }
            catch (SoapFaultException fault)
            {
                status = 500;
                body = soap == Soap12
                    ? new XElement(Soap12 + "Fault",
                        new XElement(Soap12 + "Code", new XElement(Soap12 + "Value", "s:Sender")),
                        new XElement(Soap12 + "Reason", new XElement(Soap12 + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), fault.Message)))
                    : new XElement(Soap11 + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", fault.Message));
            }

            var answer = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", soap.NamespaceName),
                new XElement(soap + "Body", body));
            byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = (soap == Soap12 ? "application/soap+xml" : "text/xml") + "; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    public class SoapRequest
    {
        public SoapRequest(string path, XElement operation, string user, string password, XElement header)
        {
            Path = path;
            Operation = operation;
            User = user;
            Password = password;
            Header = header;
        }

        public string Path { get; }

        /// <summary>The body's element: its local name is the operation.</summary>
        public XElement Operation { get; }

        public string Name => Operation?.Name.LocalName;

        public string User { get; }

        public string Password { get; }

        public XElement Header { get; }

        /// <summary>The text of the operation's parameter of this local name (null when missing).</summary>
        public string Parameter(string localName)
        {
            return Operation?.Elements().FirstOrDefault(element => element.Name.LocalName == localName)?.Value;
        }
    }

    public class SoapFaultException : Exception
    {
        public SoapFaultException(string message)
            : base(message)
        {
        }
    }
}
