// Stands in for an ASP.NET SignalR 2 server with hubs, whose server package is not served here: the
// long-polling transport on 127.0.0.1 (negotiate, connect, start, poll, send, abort). Hub methods the
// clients call go to Invoked; Broadcast sends a hub method call to every connected client. An optional
// check refuses requests without the expected basic credentials.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Stubs.HttpStandIn;

namespace Stubs.SignalRHub
{
    public sealed class SignalRHubServer : IDisposable
    {
        private readonly HttpStandInListener _listener;
        private readonly Dictionary<string, Connection> _connections = new Dictionary<string, Connection>();
        private readonly object _sync = new object();

        public SignalRHubServer(int port = 0)
        {
            _listener = new HttpStandInListener(port, context => Task.Run(() => AnswerAsync(context)));
        }

        public int Port => _listener.Port;

        /// <summary>"user:password" that requests must carry as basic credentials; null lets every request in.</summary>
        public string Credentials { get; set; }

        /// <summary>Answers the requests outside the hub (no "/signalr" in the path); false gives 404.</summary>
        public Func<HttpListenerContext, bool> OtherRequest { get; set; } = context => false;

        /// <summary>A hub method a client called (hub, method, arguments); its answer is the call's result.</summary>
        public Func<string, string, JArray, JToken> Invoked { get; set; } = (hub, method, args) => null;

        /// <summary>The clients connected (started and not aborted).</summary>
        public int ConnectionCount
        {
            get { lock (_sync) return _connections.Values.Count(c => c.Started); }
        }

        /// <summary>Calls a hub method on every connected client.</summary>
        public void Broadcast(string hub, string method, params object[] args)
        {
            var message = new JObject { ["H"] = hub, ["M"] = method, ["A"] = JArray.FromObject(args) };
            lock (_sync)
            {
                foreach (Connection connection in _connections.Values)
                {
                    connection.Pending.Add(message);
                    connection.Signal.Release();
                }
            }
        }

        public void Dispose()
        {
            _listener.Dispose();
        }

        private async Task AnswerAsync(HttpListenerContext context)
        {
            try
            {
                HttpListenerRequest request = context.Request;
                if (!request.Url.AbsolutePath.Contains("/signalr"))
                {
                    if (!OtherRequest(context))
                    {
                        Write(context.Response, 404, new JObject { ["error"] = "Not found" });
                    }

                    return;
                }

                if (Credentials != null && request.Headers["Authorization"] != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Credentials)))
                {
                    context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"hub\"");
                    Write(context.Response, 401, new JObject { ["error"] = "Unauthorized" });
                    return;
                }

                string action = request.Url.AbsolutePath.TrimEnd('/').Split('/').Last();
                string token = request.QueryString["connectionToken"];
                Connection connection = null;
                if (token != null)
                {
                    lock (_sync) _connections.TryGetValue(token, out connection);
                }

                switch (action)
                {
                    case "negotiate":
                        string id = Guid.NewGuid().ToString();
                        lock (_sync) _connections[id] = new Connection();
                        Write(context.Response, 200, new JObject
                        {
                            ["Url"] = request.Url.AbsolutePath.Substring(0, request.Url.AbsolutePath.Length - "/negotiate".Length),
                            ["ConnectionToken"] = id, ["ConnectionId"] = id, ["KeepAliveTimeout"] = null, ["DisconnectTimeout"] = 30.0,
                            ["ConnectionTimeout"] = 110.0, ["TryWebSockets"] = false, ["ProtocolVersion"] = request.QueryString["clientProtocol"] ?? "1.5",
                            ["TransportConnectTimeout"] = 5.0, ["LongPollDelay"] = 0.0
                        });
                        return;
                    case "connect":
                    case "reconnect":
                        if (connection == null) break;
                        Write(context.Response, 200, new JObject { ["C"] = "0", ["S"] = 1, ["M"] = new JArray() });
                        return;
                    case "start":
                        if (connection == null) break;
                        connection.Started = true;
                        Write(context.Response, 200, new JObject { ["Response"] = "started" });
                        return;
                    case "poll":
                        if (connection == null) break;
                        await connection.Signal.WaitAsync(TimeSpan.FromSeconds(10));
                        JArray messages;
                        lock (_sync)
                        {
                            messages = new JArray(connection.Pending);
                            connection.Pending.Clear();
                            connection.Cursor++;
                        }

                        Write(context.Response, 200, new JObject { ["C"] = connection.Cursor.ToString(), ["M"] = messages });
                        return;
                    case "send":
                        if (connection == null) break;
                        string body = new StreamReader(request.InputStream).ReadToEnd();
                        JObject call = JObject.Parse(Uri.UnescapeDataString(body.Substring(body.IndexOf('=') + 1).Replace('+', ' ')));
                        JToken result = Invoked((string)call["H"], (string)call["M"], (JArray)call["A"] ?? new JArray());
                        Write(context.Response, 200, new JObject { ["I"] = call["I"], ["R"] = result });
                        return;
                    case "abort":
                        if (token != null) lock (_sync) _connections.Remove(token);
                        Write(context.Response, 200, new JObject());
                        return;
                    case "ping":
                        Write(context.Response, 200, new JObject { ["Response"] = "pong" });
                        return;
                }

                Write(context.Response, 404, new JObject { ["error"] = "Unknown connection or request" });
            }
            catch (Exception ex)
            {
                try
                {
                    Write(context.Response, 500, new JObject { ["error"] = ex.Message });
                }
                catch (Exception)
                {
                }
            }
        }

        public static void Write(HttpListenerResponse response, int statusCode, JToken body)
        {
            HttpStandInListener.WriteJson(response, statusCode, body, "application/json; charset=UTF-8");
        }

        private sealed class Connection
        {
            public List<JObject> Pending { get; } = new List<JObject>();

            public SemaphoreSlim Signal { get; } = new SemaphoreSlim(0);

            public bool Started { get; set; }

            public int Cursor { get; set; }
        }
    }
}
