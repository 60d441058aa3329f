// Stands in for a web service beside the server that can't be had here (the archive service, the web
// gateway, the push notification service): on 127.0.0.1 it answers each request from the files a test
// or a user put in its folder, {folder}/{path} (or {path}.json), 404 when there is none; a request with
// a body is also kept, appended to {folder}/{path}.received. With a login it asks for HTTP basic
// authorization. The requests it got are kept in Requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Stubs
{
    public sealed class StandInWebServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _folder;
        private readonly string _authorization;

        public StandInWebServer(int port, string folder, string login = null, string password = null)
        {
            _folder = folder;
            _authorization = login == null ? null : "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + password));
            Url = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url { get; }

        /// <summary>Each request as "METHOD path?query" and its body.</summary>
        public List<Tuple<string, string>> Requests { get; } = new List<Tuple<string, string>>();

        public void Dispose()
        {
            _listener.Close();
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
                try
                {
                    Answer(context);
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine(exception);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            lock (Requests)
            {
                Requests.Add(Tuple.Create(request.HttpMethod + " " + request.Url.PathAndQuery, body));
            }
            if (_authorization != null && request.Headers["Authorization"] != _authorization)
            {
                context.Response.StatusCode = 401;
                return;
            }
            string path = Path.Combine(_folder, request.Url.AbsolutePath.Trim('/'));
            if (body.Length > 0)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.AppendAllText(path + ".received", body + Environment.NewLine);
            }
            string file = File.Exists(path) ? path : path + ".json";
            if (!File.Exists(file))
            {
                context.Response.StatusCode = body.Length > 0 ? 200 : 404;
                return;
            }
            byte[] data = File.ReadAllBytes(file);
            context.Response.ContentType = file.EndsWith(".json") ? "application/json" : file.EndsWith(".xml") ? "text/xml" : "text/plain";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
