// Stands in for a RusGuard server's SOAP service (LNetworkService over basic HTTP, no security) on
// 127.0.0.1: the operations the RusGuard plug-in calls, answered from what the caller put in (employee
// groups, employees with photos, networks with servers and devices, the event log). The envelopes are
// read and written with the plug-in's own message classes through the XML serializer, as the service's
// XML-serialized operations are.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using CalraTec;

namespace Stubs.RusGuard
{
    public class RusGuardServerStub : IDisposable
    {
        private const string ServiceNamespace = "http://www.rusguardsecurity.ru";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener _listener = new HttpListener();
        private readonly object _lock = new object();
        private readonly List<AcsEmployeeGroup> _rootGroups = new List<AcsEmployeeGroup>();
        private readonly Dictionary<string, AcsEmployeeGroup> _groups = new Dictionary<string, AcsEmployeeGroup>();
        private readonly List<Employee> _employees = new List<Employee>();
        private readonly List<LNetInfo> _nets = new List<LNetInfo>();
        private readonly Dictionary<string, List<LServerInfo>> _servers = new Dictionary<string, List<LServerInfo>>();
        private readonly Dictionary<string, List<LDriverFullInfo>> _drivers = new Dictionary<string, List<LDriverFullInfo>>();
        private readonly List<LogMessage> _events = new List<LogMessage>();
        private readonly HashSet<string> _sessions = new HashSet<string>();
        private readonly Dictionary<string, Type> _requestTypes;
        private readonly Thread _thread;

        public RusGuardServerStub(int port = 0)
        {
            Port = port == 0 ? FreePort() : port;
            _requestTypes = LoadableTypes()
                .Select(t => new { Type = t, Contract = t.GetCustomAttribute<MessageContractAttribute>() })
                .Where(t => t.Contract != null && t.Type.Namespace == "CalraTec" && t.Type.Name.EndsWith("Request", StringComparison.Ordinal))
                .GroupBy(t => t.Contract.WrapperName).ToDictionary(g => g.Key, g => g.First().Type);
            _listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            _listener.Start();
            _thread = new Thread(Listen) { IsBackground = true };
            _thread.Start();
        }

        public int Port { get; }

        /// <summary>The service's address, as the plug-in's server path setting takes it.</summary>
        public string ServiceUrl => "http://127.0.0.1:" + Port + "/LNetworkServer/LNetworkService.svc";

        /// <summary>The operations answered so far, in order (for a run's log and tests).</summary>
        public List<string> Calls { get; } = new List<string>();

        public int SessionCount
        {
            get { lock (_lock) return _sessions.Count; }
        }

        public void AddGroup(string id, string name, string parentId = null, bool isRemoved = false)
        {
            lock (_lock)
            {
                var group = new AcsEmployeeGroup { ID = id, Name = name, IsRemoved = isRemoved };
                _groups[id] = group;
                if (parentId == null)
                {
                    _rootGroups.Add(group);
                }
                else
                {
                    AcsEmployeeGroup parent = _groups[parentId];
                    parent.EmployeeGroups = parent.EmployeeGroups.Concat(new[] { group }).ToArray();
                }
            }
        }

        public void AddEmployee(string id, string firstName, string secondName, string lastName, string groupId, bool isRemoved = false, params byte[][] photos)
        {
            lock (_lock)
            {
                _employees.Add(new Employee
                {
                    Full = new AcsEmployeeFull { ID = id, FirstName = firstName, SecondName = secondName, LastName = lastName, EmployeeGroupID = groupId, IsRemoved = isRemoved },
                    Photos = photos.ToList()
                });
            }
        }

        public void AddNetwork(string id, string name)
        {
            lock (_lock)
            {
                _nets.Add(new LNetInfo { Id = id, Name = name });
                _servers[id] = new List<LServerInfo>();
            }
        }

        public void AddServer(string netId, string id, string name, ServerType type = ServerType.DeviceServer)
        {
            lock (_lock)
            {
                _servers[netId].Add(new LServerInfo { Id = id, Name = name, ServerType = type });
                _drivers[id] = new List<LDriverFullInfo>();
            }
        }

        public void AddDriver(string serverId, string id, string name, string parentId = null)
        {
            lock (_lock)
            {
                _drivers[serverId].Add(new LDriverFullInfo { Id = id, Name = name, ParentId = parentId, DeviceServerId = serverId });
            }
        }

        /// <summary>Appends an event to the log with the next id, which it returns.</summary>
        public long AddEvent(LogMessage message)
        {
            lock (_lock)
            {
                message.Id = _events.Count == 0 ? 1 : _events.Max(e => e.Id) + 1;
                _events.Add(message);
                return message.Id;
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Listen()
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

                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                XDocument envelope;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    envelope = XDocument.Parse(reader.ReadToEnd());
                }

                XElement body = envelope.Root.Element(XName.Get("Body", SoapNamespace)).Elements().First();
                string operation = body.Name.LocalName;
                lock (_lock)
                {
                    Calls.Add(operation);
                }

                Write(context, 200, Answer(operation, body));
            }
            catch (Exception ex)
            {
                Write(context, 500, "<s:Fault><faultcode>s:Server</faultcode><faultstring>" + SecurityElementEscape(ex.Message) + "</faultstring></s:Fault>");
            }
        }

        private string Answer(string operation, XElement body)
        {
            switch (operation)
            {
                case "Connect":
                    string session = Guid.NewGuid().ToString();
                    lock (_lock) _sessions.Add(session);
                    return "<ConnectResponse xmlns=\"" + ServiceNamespace + "\"><ConnectResult>" + session + "</ConnectResult></ConnectResponse>";
                case "Disconnect":
                    lock (_lock) _sessions.Remove((string)body.Elements().FirstOrDefault());
                    return "<DisconnectResponse xmlns=\"" + ServiceNamespace + "\" />";
            }

            if (!_requestTypes.TryGetValue(operation, out Type requestType))
            {
                throw new InvalidOperationException("Operation " + operation + " is not served");
            }

            object request = new XmlSerializer(requestType, new XmlRootAttribute(operation) { Namespace = ServiceNamespace }).Deserialize(body.CreateReader());
            object response;
            lock (_lock)
            {
                response = typeof(RusGuardServerStub).GetMethod(operation, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { requestType }, null)
                    ?.Invoke(this, new[] { request });
            }

            if (response == null)
            {
                throw new InvalidOperationException("Operation " + operation + " is not served");
            }

            var builder = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(builder, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new XmlSerializer(response.GetType(), new XmlRootAttribute(operation + "Response") { Namespace = ServiceNamespace }).Serialize(writer, response);
            }

            return builder.ToString();
        }

        private GetLastEventResponse GetLastEvent(GetLastEventRequest request)
        {
            return new GetLastEventResponse(new LogData { Messages = _events.OrderByDescending(e => e.Id).Take(1).ToArray() });
        }

        private GetEventsResponse GetEvents(GetEventsRequest request)
        {
            IEnumerable<LogMessage> events = _events.Where(e => e.Id > request.fromMessageId).OrderBy(e => e.Id);
            return new GetEventsResponse(new LogData { Messages = events.Skip(request.pageNumber * request.pageSize).Take(request.pageSize).ToArray() });
        }

        private GetLogMessageTypesResponse GetLogMessageTypes(GetLogMessageTypesRequest request)
        {
            return new GetLogMessageTypesResponse(Enum.GetValues(typeof(LogMsgType)).Cast<LogMsgType>()
                .Select(t => new LogMessageTypeSlimInfo { LogMessageType = t, Name = t.ToString() }).ToArray());
        }

        /// <summary>Each subtype is listed under the type of the events of it in the log; information when it has none.</summary>
        private GetLogMessageSubtypesResponse GetLogMessageSubtypes(GetLogMessageSubtypesRequest request)
        {
            return new GetLogMessageSubtypesResponse
            {
                GetLogMessageSubtypesResult = Enum.GetValues(typeof(LogMsgSubType)).Cast<LogMsgSubType>()
                    .Select(s => new LogMessageSubtypeSlimInfo
                    {
                        LogMessageSubtype = s,
                        LogMessageType = _events.Where(e => e.LogMessageSubType == s).Select(e => e.LogMessageType).FirstOrDefault(),
                        Name = s.ToString()
                    }).ToArray()
            };
        }

        private GetAllNetsResponse GetAllNets(GetAllNetsRequest request)
        {
            return new GetAllNetsResponse(_nets.ToArray());
        }

        private GetNetServersResponse GetNetServers(GetNetServersRequest request)
        {
            return new GetNetServersResponse(_servers.TryGetValue(request.id, out List<LServerInfo> servers) ? servers.ToArray() : new LServerInfo[0]);
        }

        private GetServerDriversFullInfoResponse GetServerDriversFullInfo(GetServerDriversFullInfoRequest request)
        {
            return new GetServerDriversFullInfoResponse
            {
                GetServerDriversFullInfoResult = _drivers.TryGetValue(request.serverID, out List<LDriverFullInfo> drivers) ? drivers.ToArray() : new LDriverFullInfo[0]
            };
        }

        private GetAcsEmployeeGroupsResponse GetAcsEmployeeGroups(GetAcsEmployeeGroupsRequest request)
        {
            return new GetAcsEmployeeGroupsResponse { GetAcsEmployeeGroupsResult = _rootGroups.ToArray() };
        }

        private GetAcsEmployeeGroupResponse GetAcsEmployeeGroup(GetAcsEmployeeGroupRequest request)
        {
            return new GetAcsEmployeeGroupResponse { GetAcsEmployeeGroupResult = _groups[request.id] };
        }

        /// <summary>A page (numbered from 0) of the employees that are not removed, unless removed ones are asked for.</summary>
        private GetAcsEmployeesResponse GetAcsEmployees(GetAcsEmployeesRequest request)
        {
            IEnumerable<Employee> employees = _employees.Where(e => request.includeDismissedEmployees || !e.Full.IsRemoved);
            if (request.groupIds != null && request.groupIds.Length > 0)
            {
                employees = employees.Where(e => request.groupIds.Contains(e.Full.EmployeeGroupID));
            }

            return new GetAcsEmployeesResponse
            {
                GetAcsEmployeesResult = new AcsEmployeesData
                {
                    Employees = employees.Skip(request.pageNumber * request.pageSize).Take(request.pageSize).Select(e => e.Slim()).ToArray()
                }
            };
        }

        private GetAcsEmployeesByGroupResponse GetAcsEmployeesByGroup(GetAcsEmployeesByGroupRequest request)
        {
            return new GetAcsEmployeesByGroupResponse
            {
                GetAcsEmployeesByGroupResult = _employees.Where(e => e.Full.EmployeeGroupID == request.groupId && (request.includeRemovedEmployees || !e.Full.IsRemoved))
                    .Select(e => e.Slim()).ToArray()
            };
        }

        private GetAcsEmployeeResponse GetAcsEmployee(GetAcsEmployeeRequest request)
        {
            return new GetAcsEmployeeResponse { GetAcsEmployeeResult = _employees.First(e => e.Full.ID == request.id).Full };
        }

        private GetAcsEmployeePhotoInfosResponse GetAcsEmployeePhotoInfos(GetAcsEmployeePhotoInfosRequest request)
        {
            return new GetAcsEmployeePhotoInfosResponse
            {
                GetAcsEmployeePhotoInfosResult = _employees.Where(e => request.includeRemovedEmployees || !e.Full.IsRemoved)
                    .Select(e => new ru.rusguard.AcsEmployeePhotosInfo
                    {
                        Id = e.Full.ID,
                        FirstName = e.Full.FirstName,
                        SecondName = e.Full.SecondName,
                        LastName = e.Full.LastName,
                        IsRemoved = e.Full.IsRemoved,
                        Photos = e.Photos.Select((photo, index) => new ru.rusguard.AscEmployeePhotoModificationDateTimeInfo
                        {
                            PhotoNumber = index + 1,
                            PhotoNumberSpecified = true,
                            ModificationDateTime = DateTime.UtcNow,
                            ModificationDateTimeSpecified = true
                        }).ToArray()
                    }).ToArray()
            };
        }

        /// <summary>Photos are numbered from 1 in the order they were added.</summary>
        private GetAcsEmployeePhotoResponse GetAcsEmployeePhoto(GetAcsEmployeePhotoRequest request)
        {
            return new GetAcsEmployeePhotoResponse { GetAcsEmployeePhotoResult = _employees.First(e => e.Full.ID == request.employeeId).Photos[request.photoNumber - 1] };
        }

        private static void Write(HttpListenerContext context, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"" + SoapNamespace + "\"><s:Body>" + body + "</s:Body></s:Envelope>");
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string SecurityElementEscape(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        /// <summary>The plug-in's types that load here (its screens need WPF, which Mono lacks).</summary>
        private static IEnumerable<Type> LoadableTypes()
        {
            try
            {
                return typeof(ILNetworkService).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private class Employee
        {
            public AcsEmployeeFull Full { get; set; }

            public List<byte[]> Photos { get; set; }

            public AcsEmployeeSlim Slim()
            {
                return new AcsEmployeeSlim { ID = Full.ID, FirstName = Full.FirstName, SecondName = Full.SecondName, LastName = Full.LastName };
            }
        }
    }
}
