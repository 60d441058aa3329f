// Stands in for the Orion Pro integration module (its SOAP service at /soap/IOrionPro) on 127.0.0.1:
// sign-in by login and the MD5 of the password into a token, persons (paged, by id), companies,
// sections with their device items, event types, and the event log by time window (counted and
// paged), serving the objects and events a test or a run puts in (JSON, by the module's field names).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Stubs.SoapService;

namespace Stubs.OrionPro
{
    public sealed class OrionProServerStub : IDisposable
    {
        private static readonly XNamespace Ns = "urn:OrionPro";

        private readonly SoapServer _server;
        private readonly object _sync = new object();
        private readonly List<string> _requests = new List<string>();
        private readonly Dictionary<string, string> _passwordHashes = new Dictionary<string, string>();
        private readonly HashSet<string> _tokens = new HashSet<string>();
        private readonly List<JObject> _persons = new List<JObject>();
        private readonly List<JObject> _companies = new List<JObject>();
        private readonly List<JObject> _sections = new List<JObject>();
        private readonly List<JObject> _items = new List<JObject>();
        private readonly List<JObject> _eventTypes = new List<JObject>();
        private readonly List<JObject> _events = new List<JObject>();

        public OrionProServerStub(int port = 0)
        {
            _server = new SoapServer(Answer, null, port);
        }

        /// <summary>The module's base URL (the plug-in adds /soap/IOrionPro).</summary>
        public string Url => _server.Url;

        public int Port => _server.Port;

        /// <summary>Every operation answered, by name.</summary>
        public List<string> Requests
        {
            get { lock (_sync) return _requests.ToList(); }
        }

        public void Dispose() => _server.Dispose();

        public void AddUser(string login, string password)
        {
            using (MD5 md5 = MD5.Create())
            {
                lock (_sync) _passwordHashes[login] = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("X2")));
            }
        }

        /// <summary>{"Id","FirstName","LastName","MiddleName","BirthDate","TabNum","CompanyId","IsDismissed","Photo"(base64)}</summary>
        public void AddPerson(JObject person) => Add(_persons, person);

        /// <summary>{"Id","Name"}</summary>
        public void AddCompany(JObject company) => Add(_companies, company);

        /// <summary>{"Id","Name"}</summary>
        public void AddSection(JObject section) => Add(_sections, section);

        /// <summary>{"Id","Name","ItemType","SectionId"}</summary>
        public void AddItem(JObject item) => Add(_items, item);

        /// <summary>{"Id","Description","IsAlarm"}</summary>
        public void AddEventType(JObject eventType) => Add(_eventTypes, eventType);

        /// <summary>{"EventId","EventDate","EventTypeId","SectionId","ItemId","ItemName","Description","CardNo","Person":{...},"PassMode","Is...":bool}</summary>
        public void AddEvent(JObject orionEvent) => Add(_events, orionEvent);

        private void Add(List<JObject> list, JObject value)
        {
            lock (_sync) list.Add(value);
        }

        private XElement Answer(SoapRequest request)
        {
            if (request.Path != "/soap/IOrionPro" || request.Operation == null)
            {
                throw new SoapFaultException("No such operation");
            }

            lock (_sync)
            {
                _requests.Add(request.Name);
                JToken result;
                if (request.Name == "GetLoginToken")
                {
                    string login = request.Parameter("login") ?? string.Empty;
                    if (!_passwordHashes.TryGetValue(login, out string hash) || !string.Equals(hash, request.Parameter("passwordHash"), StringComparison.OrdinalIgnoreCase))
                    {
                        return Failed(request.Name, "Wrong login or password");
                    }

                    string token = Guid.NewGuid().ToString("N");
                    _tokens.Add(token);
                    return Succeeded(request.Name, token);
                }

                if (!_tokens.Contains(request.Parameter("token") ?? string.Empty))
                {
                    return Failed(request.Name, "The token is not valid");
                }

                switch (request.Name)
                {
                    case "GetPersonsCount":
                        result = _persons.Count;
                        break;
                    case "GetPersons":
                        bool allInfo = request.Parameter("allInfo") == "true";
                        result = new JArray(Page(_persons, request).Select(person => allInfo ? person : Without(person, "Photo")));
                        break;
                    case "GetPersonById":
                        result = ById(_persons, request.Parameter("id"));
                        break;
                    case "GetCompanies":
                        result = new JArray(_companies);
                        break;
                    case "GetCompanyById":
                        result = ById(_companies, request.Parameter("id"));
                        break;
                    case "GetSections":
                        result = new JArray(_sections);
                        break;
                    case "GetSectionItems":
                        string sectionId = request.Operation.Elements().First(element => element.Name.LocalName == "section").Element(Ns + "Id")?.Value;
                        result = new JArray(_items.Where(item => (string)item["SectionId"] == sectionId).Select(item => Without(item, "SectionId")));
                        break;
                    case "GetEventTypes":
                        result = new JArray(_eventTypes);
                        break;
                    case "GetEventsCount":
                        result = InWindow(request).Count();
                        break;
                    case "GetEvents":
                        result = new JArray(Page(InWindow(request).ToList(), request));
                        break;
                    default:
                        throw new SoapFaultException("No such operation: " + request.Name);
                }

                return Succeeded(request.Name, result);
            }
        }

        private static IEnumerable<JObject> Page(List<JObject> list, SoapRequest request)
        {
            return list.Skip(int.Parse(request.Parameter("offset"))).Take(int.Parse(request.Parameter("count")));
        }

        private static JToken ById(List<JObject> list, string id)
        {
            return list.FirstOrDefault(value => (string)value["Id"] == id);
        }

        private static JObject Without(JObject value, string property)
        {
            var copy = (JObject)value.DeepClone();
            copy.Remove(property);
            return copy;
        }

        /// <summary>The events from beginDate to endDate, both included, oldest first.</summary>
        private IEnumerable<JObject> InWindow(SoapRequest request)
        {
            DateTime begin = DateTime.Parse(request.Parameter("beginDate"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).ToUniversalTime();
            DateTime end = DateTime.Parse(request.Parameter("endDate"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).ToUniversalTime();
            return _events.Where(e => ((DateTime)e["EventDate"]).ToUniversalTime() >= begin && ((DateTime)e["EventDate"]).ToUniversalTime() <= end)
                .OrderBy(e => (DateTime)e["EventDate"]);
        }

        private static XElement Succeeded(string operation, JToken result)
        {
            var answer = new XElement(Ns + "Success", "true");
            XElement operationResult = SoapServer.Json(Ns + "OperationResult", result is JArray ? null : result);
            if (result is JArray array)
            {
                // Array items are elements named after their type.
                string itemName = ItemTypes[operation];
                operationResult.Add(array.Select(item => SoapServer.Json(Ns + itemName, item)));
            }

            return Wrap(operation, answer, result == null || result.Type == JTokenType.Null ? null : operationResult);
        }

        private static XElement Failed(string operation, string description)
        {
            return Wrap(operation, new XElement(Ns + "Success", "false"),
                new XElement(Ns + "ServiceError", new XElement(Ns + "Description", description), new XElement(Ns + "InnerExceptionMessage", string.Empty)));
        }

        private static XElement Wrap(string operation, params XElement[] content)
        {
            return new XElement(Ns + (operation + "Response"), new XElement(Ns + (operation + "Result"), content.Where(element => element != null)));
        }

        private static readonly Dictionary<string, string> ItemTypes = new Dictionary<string, string>
        {
            { "GetPersons", "TPersonData" },
            { "GetCompanies", "TCompany" },
            { "GetSections", "TSection" },
            { "GetSectionItems", "TDeviceItem" },
            { "GetEventTypes", "TEventType" },
            { "GetEvents", "TEvent" }
        };
    }
}
