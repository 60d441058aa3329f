// Stands in for a Paxton access-control server on 127.0.0.1: its REST API (sign-in for a bearer token,
// the doors with their groups, users, devices and operators, the open-door command) and its live-event
// hub ("eventHubLocal", long polling), serving the objects and events a test or a run puts in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using Newtonsoft.Json.Linq;
using Stubs.SignalRHub;

namespace Stubs.Paxton
{
    public sealed class PaxtonServerStub : IDisposable
    {
        private readonly SignalRHubServer _server;
        private readonly HashSet<string> _tokens = new HashSet<string>();
        private readonly string _userName;
        private readonly string _password;

        public PaxtonServerStub(string userName, string password, int port = 0)
        {
            _userName = userName;
            _password = password;
            _server = new SignalRHubServer(port) { OtherRequest = Answer };
        }

        public int Port => _server.Port;

        public int ConnectionCount => _server.ConnectionCount;

        /// <summary>The lists answered at /api/v1/{doors|users|devices|operators}; doors as {"Items":[..],"Groups":[{"Items":[..]}]}.</summary>
        public Dictionary<string, JToken> Lists { get; } = new Dictionary<string, JToken>
        {
            { "doors", new JObject { ["Items"] = new JArray(), ["Groups"] = new JArray() } },
            { "users", new JArray() }, { "devices", new JArray() }, { "operators", new JArray() }
        };

        /// <summary>The ids of the doors opened by the open-door command, in order.</summary>
        public List<int> OpenedDoors { get; } = new List<int>();

        /// <summary>Pushes one live event to the subscribed clients.</summary>
        public void SendLiveEvent(JObject liveEvent)
        {
            _server.Broadcast("eventHubLocal", "liveEvents", new JArray(liveEvent));
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private bool Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/');
            if (request.HttpMethod == "POST" && path == "/api/v1/authorization/tokens")
            {
                var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
                if (form["username"] != _userName || form["password"] != _password)
                {
                    SignalRHubServer.Write(context.Response, 401, new JObject { ["error"] = "invalid_grant" });
                    return true;
                }

                string token = Guid.NewGuid().ToString("N");
                lock (_tokens) _tokens.Add(token);
                SignalRHubServer.Write(context.Response, 200, new JObject { ["access_token"] = token, ["token_type"] = "bearer" });
                return true;
            }

            string authorization = request.Headers["Authorization"] ?? string.Empty;
            bool signedIn;
            lock (_tokens) signedIn = authorization.StartsWith("Bearer ") && _tokens.Contains(authorization.Substring(7));
            if (!signedIn)
            {
                SignalRHubServer.Write(context.Response, 401, new JObject { ["error"] = "Unauthorized" });
                return true;
            }

            if (request.HttpMethod == "POST" && path == "/api/v1/commands/door/open")
            {
                int doorId = int.Parse(HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd())["DoorId"]);
                lock (OpenedDoors) OpenedDoors.Add(doorId);
                SignalRHubServer.Write(context.Response, 200, new JObject { ["DoorId"] = doorId, ["Result"] = "opened" });
                return true;
            }

            string list = path.Substring(path.LastIndexOf('/') + 1);
            if (request.HttpMethod == "GET" && path.StartsWith("/api/v1/") && Lists.ContainsKey(list))
            {
                SignalRHubServer.Write(context.Response, 200, Lists[list]);
                return true;
            }

            return false;
        }
    }
}
