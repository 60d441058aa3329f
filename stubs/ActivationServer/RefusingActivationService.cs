// Stand-in for the licence activation service (keys are activated and licences made only by the product's
// maker, which can't be had here): it answers that it is up, and refuses every command.
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ActivationServerStandIn
{
    /// <summary>
    /// GET /Ping: a ServerResponse with ErrorCode 0. POST /Command (an XML Command with a Name attribute):
    /// a ServerResponse naming the command with ErrorCode RefusedErrorCode; it never sends a licence.
    /// </summary>
    public sealed class RefusingActivationService : IDisposable
    {
        /// <summary>The error code of a refusal (no code the activation results know).</summary>
        public const int RefusedErrorCode = 1000;

        private readonly HttpListener _listener = new HttpListener();

        public void Start(string url)
        {
            _listener.Prefixes.Add(url.TrimEnd('/') + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Answer(string method, string path, string body)
        {
            if (method == "GET" && path.EndsWith("/Ping", StringComparison.Ordinal))
            {
                return Response("Ping", 0, "Ready");
            }
            string commandName = XDocument.Parse(body).Root.Attribute("Name")?.Value ?? string.Empty;
            return Response(commandName, RefusedErrorCode, "The activation service refuses " + commandName);
        }

        private static string Response(string commandName, int errorCode, string message)
        {
            return string.Format("<ServerResponse><CommandId>{0}</CommandId><CommandName>{1}</CommandName><ErrorCode>{2}</ErrorCode><Message>{3}</Message></ServerResponse>",
                Guid.NewGuid(), SecurityElement.Escape(commandName), errorCode, SecurityElement.Escape(message));
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                int status = 200;
                string answer;
                try
                {
                    answer = Answer(context.Request.HttpMethod, context.Request.Url.AbsolutePath, body);
                }
                catch (Exception e)
                {
                    status = 400;
                    answer = e.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/xml";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
