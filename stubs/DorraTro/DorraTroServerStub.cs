// Stands in for a DorraTro access-control server: its HTTP API (sign-in, rooms with devices, the
// event log by time window, paged) on 127.0.0.1, serving the users, rooms and events a test puts in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using Stubs.HttpStandIn;
using static Stubs.HttpStandIn.HttpStandInListener;

namespace Stubs.DorraTro
{
    public sealed class DorraTroServerStub : IDisposable
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly HttpStandInListener _listener;
        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string>();
        private readonly HashSet<string> _tokens = new HashSet<string>();
        private readonly List<JObject> _events = new List<JObject>();
        private readonly object _sync = new object();

        public DorraTroServerStub()
        {
            _listener = new HttpStandInListener(0, context =>
            {
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    WriteJson(context.Response, 500, new JObject { ["error"] = ex.Message });
                }
            });
        }

        public int Port => _listener.Port;

        /// <summary>
        /// The JSON array answered for api/rooms/withDevices.
        /// </summary>
        public string RoomsJson { get; set; } = "[]";

        /// <summary>
        /// Every request the stub answered, as "METHOD path?query".
        /// </summary>
        public List<string> Requests { get; } = new List<string>();

        public void AddUser(string login, string password)
        {
            _passwords[login] = password;
        }

        /// <summary>
        /// An event row of the log; its "time_label" (local time) places it in the time windows.
        /// </summary>
        public void AddEvent(JObject eventRow)
        {
            lock (_sync)
            {
                _events.Add(eventRow);
            }
        }

        public void Dispose()
        {
            _listener.Dispose();
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/');
            lock (_sync)
            {
                Requests.Add(request.HttpMethod + " " + request.Url.PathAndQuery);
            }

            if (request.HttpMethod == "POST" && path == "/api/system/auth")
            {
                JObject body = JObject.Parse(new StreamReader(request.InputStream).ReadToEnd());
                string login = (string)body["login"];
                if (login == null || !_passwords.TryGetValue(login, out string password) || password != (string)body["password"])
                {
                    WriteJson(context.Response, 401, new JObject { ["error"] = "Wrong login or password" });
                    return;
                }

                string token = Guid.NewGuid().ToString("N");
                lock (_sync)
                {
                    _tokens.Add(token);
                }

                WriteJson(context.Response, 200, new JObject { ["token"] = token });
                return;
            }

            bool signedIn;
            lock (_sync)
            {
                signedIn = _tokens.Contains(request.QueryString["token"] ?? string.Empty);
            }

            if (!signedIn)
            {
                WriteJson(context.Response, 401, new JObject { ["error"] = "Token expired" });
                return;
            }

            if (request.HttpMethod == "GET" && path == "/api/rooms/withDevices")
            {
                WriteJson(context.Response, 200, JToken.Parse(RoomsJson));
                return;
            }

            if (request.HttpMethod == "GET" && path == "/api/eventsystem")
            {
                WriteJson(context.Response, 200, EventsPage(request));
                return;
            }

            WriteJson(context.Response, 404, new JObject { ["error"] = "Not found" });
        }

        private JObject EventsPage(HttpListenerRequest request)
        {
            DateTime begin = ParseTime(request.QueryString["beginDatetime"]);
            DateTime end = ParseTime(request.QueryString["endDatetime"]);
            int rows = int.Parse(request.QueryString["rows"], CultureInfo.InvariantCulture);
            int page = int.Parse(request.QueryString["page"], CultureInfo.InvariantCulture);
            List<JObject> inWindow;
            lock (_sync)
            {
                inWindow = _events.Where(e =>
                {
                    DateTime time = ParseTime((string)e["time_label"]);
                    return time >= begin && time <= end;
                }).ToList();
            }

            return new JObject
            {
                ["rows"] = new JArray(inWindow.Skip((page - 1) * rows).Take(rows)),
                ["page"] = page,
                ["total"] = (inWindow.Count + rows - 1) / rows,
                ["records"] = inWindow.Count
            };
        }

        private static DateTime ParseTime(string text)
        {
            return DateTime.ParseExact(text, TimeFormat, CultureInfo.InvariantCulture);
        }
    }
}
