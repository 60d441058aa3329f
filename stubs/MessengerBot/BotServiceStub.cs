// Stands in for the messenger bot service on 127.0.0.1: the hub the video servers connect to
// ("VideoSurveillanceServerCommunicationHub" at /signalr, the company account as basic credentials),
// which hands them requests (ProcessRequest) and takes their frames, server info, configs, system
// events, messages and system deletions; and its REST API of accounts, confirmation codes, systems
// and bot users, kept in memory. Confirmation codes are written to Mails instead of being mailed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using Stubs.SignalRHub;

namespace Stubs.MessengerBot
{
    public sealed class BotServiceStub : IDisposable
    {
        private const string Hub = "VideoSurveillanceServerCommunicationHub";
        private readonly SignalRHubServer _server;
        private readonly object _sync = new object();
        private readonly Random _random = new Random();

        /// <param name="userName">The company account's login (an e-mail).</param>
        /// <param name="passwordHash">The account's password hash, as the servers send it.</param>
        public BotServiceStub(string userName, string passwordHash, int port = 0)
        {
            Accounts[userName] = passwordHash;
            _server = new SignalRHubServer(port) { OtherRequest = Answer, Invoked = OnInvoked, Credentials = userName + ":" + passwordHash };
        }

        public int Port => _server.Port;

        public string Url => "http://127.0.0.1:" + Port + "/";

        public int ConnectionCount => _server.ConnectionCount;

        /// <summary>Accounts by login, with their password hash.</summary>
        public Dictionary<string, string> Accounts { get; } = new Dictionary<string, string>();

        /// <summary>The registered systems (by token) with their bot users.</summary>
        public Dictionary<Guid, List<JObject>> Systems { get; } = new Dictionary<Guid, List<JObject>>();

        /// <summary>The confirmation codes made, by e-mail.</summary>
        public Dictionary<string, int> Mails { get; } = new Dictionary<string, int>();

        /// <summary>Each hub method a server called (PostFrame, PostServerInfo, ...) with its argument, in order.</summary>
        public List<Tuple<string, JToken>> Calls { get; } = new List<Tuple<string, JToken>>();

        public event Action<string, JToken> Called;

        /// <summary>Hands every connected server a request: getrealtimeframe, getarchiveframe or getserverinfo.</summary>
        public Guid SendRequest(string type, Guid channelId, DateTime frameTime)
        {
            Guid requestId = Guid.NewGuid();
            _server.Broadcast(Hub, "ProcessRequest", new JObject
            {
                ["RequestId"] = requestId, ["Type"] = type,
                ["Parameters"] = new JObject { ["ChannelId"] = channelId, ["FrameTime"] = frameTime }
            });
            return requestId;
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private JToken OnInvoked(string hub, string method, JArray args)
        {
            JToken argument = args.Count > 0 ? args[0] : null;
            lock (_sync)
            {
                Calls.Add(Tuple.Create(method, argument));
                if (method == "DeleteSystem")
                {
                    Systems.Remove((Guid)argument);
                }
            }
            Called?.Invoke(method, argument);
            return method == "UpdateConfig" ? (JToken)true : null;
        }

        private bool Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string[] path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            lock (_sync)
            {
                int status = Route(request, path, body == string.Empty ? null : JToken.Parse(body), out JToken answer);
                SignalRHubServer.Write(context.Response, status, answer ?? new JObject());
            }
            return true;
        }

        private int Route(HttpListenerRequest request, string[] path, JToken body, out JToken answer)
        {
            answer = null;
            string method = request.HttpMethod;
            string route = string.Join("/", path.Take(3));
            // Account and confirmation code calls, which need no sign-in.
            if (method == "POST" && route == "api/v2/accounts")
            {
                if (Accounts.ContainsKey((string)body["UserName"])) return 409;
                Accounts[(string)body["UserName"]] = (string)body["PasswordHash"];
                return 200;
            }
            if (path.Length == 5 && path[0] == "api" && path[1] == "v2" && path[3] == "confirmationcode" && path[4] == "create" && method == "POST")
            {
                Mails[path[2]] = _random.Next(1000, 10000);
                return 200;
            }
            if (path.Length == 6 && path[3] == "confirmationcode" && path[5] == "validate" && method == "GET")
            {
                return Mails.TryGetValue(path[2], out int code) && code.ToString() == path[4] ? 200 : 400;
            }
            if (method == "PUT" && route == "api/v1/accounts" && path.Length == 4 && path[3] == "password")
            {
                string login = (string)body["UserName"];
                if (!Mails.TryGetValue(login, out int code) || code.ToString() != request.QueryString["confirmationCode"]) return 412;
                Accounts[login] = (string)body["PasswordHash"];
                return 200;
            }

            // The rest is signed in with an account.
            string account = SignedInAccount(request);
            if (account == null) return 401;
            if (route == "api/v1/sendemail") return 200;
            if (path.Length >= 4 && (route == "api/v1/accounts" || route == "api/v2/accounts"))
            {
                if (path[3] != account) return 403;
                answer = new JObject
                {
                    ["Login"] = account, ["CurrentUsersCount"] = Systems.Values.Sum(users => users.Count), ["MaxUserCount"] = 10,
                    ["ExpirationDateTimeUtc"] = DateTime.UtcNow.Date.AddYears(1)
                };
                return 200;
            }
            if (route != "api/v1/systems" && route != "api/v2/systems" || path.Length < 4) return 404;
            Guid system = Guid.Parse(path[3]);
            if (path.Length == 4)
            {
                if (method == "POST")
                {
                    if (!Systems.ContainsKey(system)) Systems[system] = new List<JObject>();
                    return 200;
                }
                if (method == "DELETE") return Systems.Remove(system) ? 200 : 404;
                return 405;
            }
            if (!Systems.TryGetValue(system, out List<JObject> users) || path[4] != "users") return 404;
            if (path.Length == 5)
            {
                if (method == "GET")
                {
                    answer = new JArray(users);
                    return 200;
                }
                if (method != "POST") return 405;
                if (users.Any(user => (string)user["Email"] == (string)body["Email"])) return 409;
                users.Add((JObject)body);
                return 200;
            }
            JObject found = users.FirstOrDefault(user => (string)user["Token"] == path[5]);
            if (found == null) return 404;
            if (path.Length == 7 && path[6] == "sendinvite" && method == "POST") return 200;
            if (method == "PUT")
            {
                users[users.IndexOf(found)] = (JObject)body;
                return 200;
            }
            if (method == "DELETE")
            {
                users.Remove(found);
                return 200;
            }
            return 405;
        }

        private string SignedInAccount(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"] ?? string.Empty;
            if (!header.StartsWith("Basic ")) return null;
            string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(new[] { ':' }, 2);
            return pair.Length == 2 && Accounts.TryGetValue(pair[0], out string hash) && hash == pair[1] ? pair[0] : null;
        }
    }
}
