// Stands in for a Parsec server on 127.0.0.1: its integration service (SOAP 1.1 at
// /IntegrationService/IntegrationService.asmx: sessions by domain and login, the organisation tree
// with persons, a person with photo, schedule fixes, an org unit) and its ONVIF side (SOAP 1.2: the
// device service's service list, then behind HTTP Basic "domain\login" the access points of the
// login's domain and a pull point per subscription that hands on the events raised for that domain),
// serving what a test or a run puts in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Stubs.SoapService;

namespace Stubs.Parsec
{
    public sealed class ParsecServerStub : IDisposable
    {
        private const string IntegrationPath = "/IntegrationService/IntegrationService.asmx";
        private static readonly XNamespace Integration = "urn:ParsecIntegrationService";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private static readonly XNamespace Tds = "http://www.onvif.org/ver10/device/wsdl";
        private static readonly XNamespace Tac = "http://www.onvif.org/ver10/accesscontrol/wsdl";
        private static readonly XNamespace Tev = "http://www.onvif.org/ver10/events/wsdl";
        private static readonly XNamespace Wsnt = "http://docs.oasis-open.org/wsn/b-2";
        private static readonly XNamespace Wsa = "http://www.w3.org/2005/08/addressing";
        private static readonly XNamespace Tt = "http://www.onvif.org/ver10/schema";

        private readonly SoapServer _server;
        private readonly object _sync = new object();
        private readonly List<string> _requests = new List<string>();
        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string>();
        private readonly Dictionary<Guid, string> _sessions = new Dictionary<Guid, string>();
        private readonly List<JObject> _orgUnits = new List<JObject>();
        private readonly List<JObject> _persons = new List<JObject>();
        private readonly List<Tuple<string, int>> _scheduleFixes = new List<Tuple<string, int>>();
        private readonly List<Tuple<string, string, string>> _accessPoints = new List<Tuple<string, string, string>>();
        private readonly Dictionary<int, Subscription> _subscriptions = new Dictionary<int, Subscription>();

        public ParsecServerStub(int port = 0)
        {
            _server = new SoapServer(Answer, path => path.StartsWith("/onvif/") && path != "/onvif/device_service", port);
        }

        public string Url => _server.Url;

        public int Port => _server.Port;

        /// <summary>Every operation answered, as "path operation".</summary>
        public List<string> Requests
        {
            get { lock (_sync) return _requests.ToList(); }
        }

        /// <summary>The pull points not yet ended, by the domain they were made for.</summary>
        public int SubscriptionCount(string domain)
        {
            lock (_sync) return _subscriptions.Values.Count(s => s.Domain == domain && s.Ends > DateTime.UtcNow);
        }

        public void Dispose() => _server.Dispose();

        public void AddUser(string domain, string login, string password)
        {
            lock (_sync) _passwords[domain + "\\" + login] = password;
        }

        /// <summary>{"ID","PARENT_ID","NAME"}</summary>
        public void AddOrgUnit(JObject orgUnit) => Add(_orgUnits, orgUnit);

        /// <summary>{"ID","ORG_ID","LAST_NAME","FIRST_NAME","MIDDLE_NAME","PHOTO"(base64)}</summary>
        public void AddPerson(JObject person) => Add(_persons, person);

        public void AddScheduleFix(string personId, int typeId)
        {
            lock (_sync) _scheduleFixes.Add(Tuple.Create(personId, typeId));
        }

        public void AddAccessPoint(string domain, string token, string name)
        {
            lock (_sync) _accessPoints.Add(Tuple.Create(domain, token, name));
        }

        /// <summary>
        /// An event of the domain's access point, handed to the domain's pull points: its topic, and
        /// in its data the credential holder and the event code when given.
        /// </summary>
        public void RaiseEvent(string domain, string topic, string accessPointToken, string credentialHolderName, int? eventCode)
        {
            var data = new XElement(Tt + "Data");
            if (credentialHolderName != null) data.Add(Item("CredentialHolderName", credentialHolderName));
            if (eventCode != null) data.Add(Item("EventCode", eventCode.ToString()));
            var notification = new XElement(Wsnt + "NotificationMessage",
                new XElement(Wsnt + "Topic", new XAttribute("Dialect", "http://www.onvif.org/ver10/tev/topicExpression/ConcreteSet"), topic),
                new XElement(Wsnt + "Message",
                    new XElement(Tt + "Message", new XAttribute("UtcTime", DateTime.UtcNow.ToString("o")),
                        new XElement(Tt + "Source", Item("AccessPointToken", accessPointToken)), data)));
            lock (_sync)
            {
                foreach (Subscription subscription in _subscriptions.Values.Where(s => s.Domain == domain && s.Ends > DateTime.UtcNow))
                {
                    subscription.Messages.Add(notification);
                }

                Monitor.PulseAll(_sync);
            }
        }

        private static XElement Item(string name, string value)
        {
            return new XElement(Tt + "SimpleItem", new XAttribute("Name", name), new XAttribute("Value", value));
        }

        private void Add(List<JObject> list, JObject value)
        {
            lock (_sync) list.Add(value);
        }

        private XElement Answer(SoapRequest request)
        {
            lock (_sync)
            {
                _requests.Add(request.Path + " " + request.Name);
                if (request.Path == IntegrationPath)
                {
                    return new XElement(Integration + (request.Name + "Response"), IntegrationResult(request));
                }

                if (request.Path == "/onvif/device_service" && request.Name == "GetServices")
                {
                    return new XElement(Tds + "GetServicesResponse",
                        Service(Tac.NamespaceName, "/onvif/access_control"), Service(Tev.NamespaceName, "/onvif/events"));
                }

                string domain = SignedInDomain(request);
                if (request.Path == "/onvif/access_control" && request.Name == "GetAccessPoints")
                {
                    return new XElement(Tac + "GetAccessPointsResponse", _accessPoints.Where(point => point.Item1 == domain)
                        .Select(point => new XElement(Tac + "AccessPoint", new XAttribute("token", point.Item2), new XElement(Tac + "Name", point.Item3))));
                }

                if (request.Path == "/onvif/events" && request.Name == "CreatePullPointSubscription")
                {
                    int id = _subscriptions.Count + 1;
                    _subscriptions[id] = new Subscription { Domain = domain, Ends = DateTime.UtcNow.AddSeconds(60) };
                    return new XElement(Tev + "CreatePullPointSubscriptionResponse",
                        new XElement(Tev + "SubscriptionReference", new XElement(Wsa + "Address", Url + "/onvif/pullpoint/" + id)),
                        new XElement(Wsnt + "CurrentTime", DateTime.UtcNow), new XElement(Wsnt + "TerminationTime", _subscriptions[id].Ends));
                }

                if (request.Path.StartsWith("/onvif/pullpoint/") && _subscriptions.TryGetValue(int.Parse(request.Path.Substring(17)), out Subscription pullPoint)
                    && pullPoint.Domain == domain && pullPoint.Ends > DateTime.UtcNow)
                {
                    if (request.Name == "Renew")
                    {
                        pullPoint.Ends = DateTime.UtcNow.AddSeconds(60);
                        return new XElement(Wsnt + "RenewResponse", new XElement(Wsnt + "TerminationTime", pullPoint.Ends));
                    }

                    if (request.Name == "PullMessages")
                    {
                        // A long poll: waits up to a second for a message.
                        DateTime until = DateTime.UtcNow.AddSeconds(1);
                        while (pullPoint.Messages.Count == 0 && DateTime.UtcNow < until)
                        {
                            Monitor.Wait(_sync, until - DateTime.UtcNow);
                        }

                        List<XElement> messages = pullPoint.Messages.ToList();
                        pullPoint.Messages.Clear();
                        return new XElement(Tev + "PullMessagesResponse",
                            new XElement(Tev + "CurrentTime", DateTime.UtcNow), new XElement(Tev + "TerminationTime", pullPoint.Ends), messages);
                    }
                }

                throw new SoapFaultException("No such operation: " + request.Path + " " + request.Name);
            }
        }

        private string SignedInDomain(SoapRequest request)
        {
            if (request.User == null || !_passwords.TryGetValue(request.User, out string password) || password != request.Password)
            {
                throw new SoapFaultException("Not authorized");
            }

            return request.User.Substring(0, request.User.IndexOf('\\'));
        }

        private XElement Service(string serviceNamespace, string path)
        {
            return new XElement(Tds + "Service", new XElement(Tds + "Namespace", serviceNamespace), new XElement(Tds + "XAddr", Url + path));
        }

        private XElement IntegrationResult(SoapRequest request)
        {
            XName result = Integration + (request.Name + "Result");
            if (request.Name == "OpenSession")
            {
                string user = request.Parameter("domain") + "\\" + request.Parameter("userName");
                if (!_passwords.TryGetValue(user, out string password) || password != request.Parameter("password"))
                {
                    throw new SoapFaultException("Wrong domain, login or password");
                }

                Guid session = Guid.NewGuid();
                _sessions[session] = request.Parameter("domain");
                return new XElement(result, session);
            }

            if (!Guid.TryParse(request.Parameter("sessionID"), out Guid sessionId) || !_sessions.ContainsKey(sessionId))
            {
                throw new SoapFaultException("The session is not open");
            }

            switch (request.Name)
            {
                case "CloseSession":
                    _sessions.Remove(sessionId);
                    return null;
                case "GetOrgUnitsHierarhyWithPersons":
                    return new XElement(result, _orgUnits.Select(unit => Typed("BaseObject", "OrgUnit", unit))
                        .Concat(_persons.Select(person => Typed("BaseObject", "Person", Without(person, "PHOTO")))));
                case "GetOrgUnitsHierarhy":
                    return new XElement(result, _orgUnits.Select(unit => SoapServer.Json(Integration + "OrgUnit", unit)));
                case "GetOrgUnit":
                    return Single(result, _orgUnits, request.Parameter("orgUnitID"));
                case "GetPerson":
                    return Single(result, _persons, request.Parameter("personID"));
                case "GetPersonScheduleFixes":
                    return new XElement(result, _scheduleFixes.Where(fix => fix.Item1 == request.Parameter("personID"))
                        .Select(fix => new XElement(Integration + "PersonScheduleFix", new XElement(Integration + "TYPE_ID", fix.Item2))));
                default:
                    throw new SoapFaultException("No such operation: " + request.Name);
            }
        }

        private static XElement Typed(string elementName, string typeName, JObject value)
        {
            XElement element = SoapServer.Json(Integration + elementName, value);
            element.Add(new XAttribute(XNamespace.Xmlns + "xsi", Xsi.NamespaceName), new XAttribute(Xsi + "type", typeName));
            return element;
        }

        private static XElement Single(XName name, List<JObject> list, string id)
        {
            JObject value = list.FirstOrDefault(item => string.Equals((string)item["ID"], id, StringComparison.OrdinalIgnoreCase));
            return value == null ? null : SoapServer.Json(name, value);
        }

        private static JObject Without(JObject value, string property)
        {
            var copy = (JObject)value.DeepClone();
            copy.Remove(property);
            return copy;
        }

        private class Subscription
        {
            public string Domain;
            public DateTime Ends;
            public readonly List<XElement> Messages = new List<XElement>();
        }
    }
}
