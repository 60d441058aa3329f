// Stands in for a ZKBio Security server: its HTTP API (device, door and reader lists, the access
// transaction log by time window, paged, all behind an access token) on 127.0.0.1, serving the
// objects and events a test or a run puts in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using Stubs.HttpStandIn;
using static Stubs.HttpStandIn.HttpStandInListener;

namespace Stubs.ZkBioSecurity
{
    public sealed class ZkBioSecurityServerStub : IDisposable
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly HttpStandInListener _listener;
        private readonly Dictionary<string, List<JObject>> _lists = new Dictionary<string, List<JObject>>
        {
            { "/api/device/accList", new List<JObject>() },
            { "/api/door/list", new List<JObject>() },
            { "/api/reader/accList", new List<JObject>() },
            { "/api/transaction/list", new List<JObject>() }
        };
        private readonly object _sync = new object();

        public ZkBioSecurityServerStub(string accessToken, int port = 0)
        {
            AccessToken = accessToken;
            _listener = new HttpStandInListener(port, context =>
            {
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    WriteJson(context.Response, 500, new JObject { ["code"] = -1, ["message"] = ex.Message });
                }
            });
        }

        public int Port => _listener.Port;

        public string AccessToken { get; }

        /// <summary>Every request answered, as "path?query".</summary>
        public List<string> Requests { get; } = new List<string>();

        public void AddDevice(JObject device) => Add("/api/device/accList", device);

        public void AddDoor(JObject door) => Add("/api/door/list", door);

        public void AddReader(JObject reader) => Add("/api/reader/accList", reader);

        /// <summary>
        /// A transaction of the log; its "eventTime" (server-local "yyyy-MM-dd HH:mm:ss") places it in
        /// the time windows; a missing one is now.
        /// </summary>
        public void AddEvent(JObject transaction)
        {
            if (transaction["eventTime"] == null)
            {
                transaction["eventTime"] = DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture);
            }

            Add("/api/transaction/list", transaction);
        }

        public void Dispose()
        {
            _listener.Dispose();
        }

        private void Add(string list, JObject item)
        {
            lock (_sync)
            {
                _lists[list].Add(item);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/');
            lock (_sync)
            {
                Requests.Add(request.Url.PathAndQuery);
            }

            if (request.HttpMethod != "GET" || !_lists.ContainsKey(path))
            {
                WriteJson(context.Response, 404, new JObject { ["code"] = -1, ["message"] = "Not found" });
                return;
            }

            if (request.QueryString["access_token"] != AccessToken)
            {
                WriteJson(context.Response, 200, new JObject { ["code"] = -3, ["message"] = "Invalid access token" });
                return;
            }

            int pageNo = int.Parse(request.QueryString["pageNo"] ?? "1", CultureInfo.InvariantCulture);
            int pageSize = int.Parse(request.QueryString["pageSize"] ?? "10", CultureInfo.InvariantCulture);
            List<JObject> items;
            lock (_sync)
            {
                items = _lists[path].ToList();
            }

            if (path == "/api/transaction/list")
            {
                DateTime start = ParseTime(request.QueryString["startDate"]);
                DateTime end = ParseTime(request.QueryString["endDate"]);
                items = items.Where(e =>
                {
                    DateTime time = ParseTime((string)e["eventTime"]);
                    return time >= start && time <= end;
                }).ToList();
            }

            WriteJson(context.Response, 200, new JObject
            {
                ["code"] = 0,
                ["message"] = "success",
                ["data"] = new JArray(items.Skip((pageNo - 1) * pageSize).Take(pageSize))
            });
        }

        private static DateTime ParseTime(string text)
        {
            return DateTime.ParseExact(text, TimeFormat, CultureInfo.InvariantCulture);
        }
    }
}
