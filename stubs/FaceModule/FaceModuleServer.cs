// Stands in for the server's face module REST API, which no part serves (the face recognition
// engine and its face database are not in the parts): persons (api/faces) and groups
// (api/faces-groups) of each module, kept in memory and written to a JSON file after each change,
// listed a page at a time with the filters the face synchronization sends (field='value' AND ...).
// Requests must carry the HTTP Basic account given at the start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using ExternalSystemDataSync.Rest.JsonObjects;
using Newtonsoft.Json;

public class FaceModuleServer : IDisposable
{
    private readonly HttpListener _listener = new HttpListener();
    private readonly string _login;
    private readonly string _password;
    private readonly string _stateFile;
    private readonly object _sync = new object();

    public Dictionary<string, List<DetailedGroupDescription>> Groups { get; } = new Dictionary<string, List<DetailedGroupDescription>>();

    public Dictionary<string, List<DetailedFaceDescription>> Faces { get; } = new Dictionary<string, List<DetailedFaceDescription>>();

    [JsonConstructor]
    private FaceModuleServer()
    {
    }

    /// <param name="prefix">Where to listen, such as http://127.0.0.1:8092/.</param>
    /// <param name="stateFile">Where the module's persons and groups are written after each change; null for none.</param>
    public FaceModuleServer(string prefix, string login, string password, string stateFile)
    {
        _login = login;
        _password = password;
        _stateFile = stateFile;
        _listener.Prefixes.Add(prefix);
    }

    /// <summary>Starts with the persons and groups of the state file, when there is one.</summary>
    public void Start()
    {
        if (_stateFile != null && File.Exists(_stateFile))
        {
            var state = JsonConvert.DeserializeObject<FaceModuleServer>(File.ReadAllText(_stateFile));
            foreach (var module in state.Groups) Groups[module.Key] = module.Value;
            foreach (var module in state.Faces) Faces[module.Key] = module.Value;
        }
        _listener.Start();
        _listener.BeginGetContext(OnRequest, null);
    }

    public void Dispose()
    {
        _listener.Close();
    }

    private void OnRequest(IAsyncResult result)
    {
        HttpListenerContext context;
        try
        {
            context = _listener.EndGetContext(result);
            _listener.BeginGetContext(OnRequest, null);
        }
        catch (Exception)
        {
            return;
        }

        int status;
        string body;
        try
        {
            lock (_sync)
            {
                status = Answer(context.Request, out body);
            }
        }
        catch (Exception ex)
        {
            status = 500;
            body = ex.Message;
        }
        byte[] bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    private int Answer(HttpListenerRequest request, out string body)
    {
        body = null;
        string expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_login + ":" + _password));
        if (request.Headers["Authorization"] != expected)
        {
            return 401;
        }

        string[] path = request.Url.AbsolutePath.Trim('/').Split('/');
        if (path.Length < 2 || path[0] != "api" || (path[1] != "faces" && path[1] != "faces-groups"))
        {
            return 404;
        }
        string module = request.QueryString["module"] ?? string.Empty;
        bool groups = path[1] == "faces-groups";
        Guid? id = path.Length > 2 ? Guid.Parse(path[2]) : (Guid?)null;
        string content = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();

        if (groups)
        {
            return Serve(Get(Groups, module), request, id, content, Matches, list => new FacesGroupsPortion { TotalCount = list.Count, Groups = list.Cast<GroupSummaryDescription>().ToList() }, out body);
        }
        return Serve(Get(Faces, module), request, id, content, Matches, list => new FacesPortion { TotalCount = list.Count, Faces = list.Cast<FaceDescription>().ToList() }, out body);
    }

    private int Serve<T>(List<T> items, HttpListenerRequest request, Guid? id, string content, Func<T, string, string, bool> matches,
        Func<List<T>, object> portion, out string body) where T : class
    {
        body = null;
        Func<T, Guid> idOf = item => (Guid)typeof(T).GetProperty("Id").GetValue(item);
        T found = id == null ? null : items.FirstOrDefault(item => idOf(item) == id.Value);
        switch (request.HttpMethod)
        {
            case "GET" when id == null:
                List<T> selected = Filter(items, request.QueryString["filter"], matches);
                int total = selected.Count;
                int offset = int.Parse(request.QueryString["offset"] ?? "0");
                int count = int.Parse(request.QueryString["portion"] ?? int.MaxValue.ToString());
                object page = portion(selected.Skip(offset).Take(count).ToList());
                page.GetType().GetProperty("TotalCount").SetValue(page, total);
                body = JsonConvert.SerializeObject(page);
                return 200;
            case "GET":
                if (found == null) return 404;
                body = JsonConvert.SerializeObject(found);
                return 200;
            case "POST":
                var added = JsonConvert.DeserializeObject<T>(content);
                if (idOf(added) == Guid.Empty)
                {
                    typeof(T).GetProperty("Id").SetValue(added, Guid.NewGuid());
                }
                if (items.Any(item => idOf(item) == idOf(added))) return 409;
                items.Add(added);
                Save();
                body = JsonConvert.SerializeObject(added);
                return 200;
            case "PUT":
                if (found == null) return 404;
                var changed = JsonConvert.DeserializeObject<T>(content);
                items[items.IndexOf(found)] = changed;
                Save();
                body = JsonConvert.SerializeObject(changed);
                return 200;
            case "DELETE":
                if (found == null) return 404;
                items.Remove(found);
                Save();
                return 200;
        }
        return 405;
    }

    /// <summary>Conditions field='value' joined by AND; a quote inside a value is doubled.</summary>
    private static List<T> Filter<T>(List<T> items, string filter, Func<T, string, string, bool> matches)
    {
        var conditions = Regex.Matches(filter ?? string.Empty, @"(\w+)\s*=\s*'((?:[^']|'')*)'").Cast<Match>()
            .Select(m => new { Field = m.Groups[1].Value, Value = m.Groups[2].Value.Replace("''", "'") }).ToList();
        return items.Where(item => conditions.All(c => matches(item, c.Field, c.Value))).ToList();
    }

    private static bool Matches(DetailedGroupDescription group, string field, string value)
    {
        switch (field)
        {
            case "external_id": return group.ExternalId == value;
            case "external_sys_id": return string.Equals(group.ExternalSystemId, value, StringComparison.OrdinalIgnoreCase);
            case "group_name": return group.Name == value;
            default: return false;
        }
    }

    private static bool Matches(DetailedFaceDescription face, string field, string value)
    {
        switch (field)
        {
            case "external_id": return face.ExternalId == value;
            case "external_sys_id": return string.Equals(face.ExternalSystemId, value, StringComparison.OrdinalIgnoreCase);
            default: return false;
        }
    }

    private static List<T> Get<T>(Dictionary<string, List<T>> modules, string module)
    {
        if (!modules.TryGetValue(module, out List<T> items))
        {
            modules[module] = items = new List<T>();
        }
        return items;
    }

    private void Save()
    {
        if (_stateFile != null)
        {
            File.WriteAllText(_stateFile, JsonConvert.SerializeObject(new { Groups, Faces }, Formatting.Indented));
        }
    }
}
