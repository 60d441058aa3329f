// The operations of ILNetworkService that the plug-in calls (its session, event log, message types,
// employees and groups, networks and devices) and that the generated client pieces don't hold: the
// contract members, the client's forms the plug-in calls, and their messages, in the generated form.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using System.Threading.Tasks;

namespace CalraTec
{
    public partial interface ILNetworkService
    {
        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/Connect", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/ConnectResponse")]
        [XmlSerializerFormat]
        string Connect();

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/Connect", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/ConnectResponse")]
        Task<string> ConnectAsync();

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/Disconnect", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/DisconnectResponse")]
        [XmlSerializerFormat]
        void Disconnect(string connectionId);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetEvents", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetEventsResponse")]
        [XmlSerializerFormat]
        GetEventsResponse GetEvents(GetEventsRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetLastEvent", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetLastEventResponse")]
        [XmlSerializerFormat]
        GetLastEventResponse GetLastEvent(GetLastEventRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetLogMessageTypes", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetLogMessageTypesResponse")]
        [XmlSerializerFormat]
        GetLogMessageTypesResponse GetLogMessageTypes(GetLogMessageTypesRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetLogMessageTypes", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetLogMessageTypesResponse")]
        Task<GetLogMessageTypesResponse> GetLogMessageTypesAsync(GetLogMessageTypesRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetLogMessageSubtypes", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetLogMessageSubtypesResponse")]
        [XmlSerializerFormat]
        GetLogMessageSubtypesResponse GetLogMessageSubtypes(GetLogMessageSubtypesRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetLogMessageSubtypes", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetLogMessageSubtypesResponse")]
        Task<GetLogMessageSubtypesResponse> GetLogMessageSubtypesAsync(GetLogMessageSubtypesRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetAllNets", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetAllNetsResponse")]
        [XmlSerializerFormat]
        GetAllNetsResponse GetAllNets(GetAllNetsRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetAllNets", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetAllNetsResponse")]
        Task<GetAllNetsResponse> GetAllNetsAsync(GetAllNetsRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetNetServers", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetNetServersResponse")]
        [XmlSerializerFormat]
        GetNetServersResponse GetNetServers(GetNetServersRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetNetServers", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetNetServersResponse")]
        Task<GetNetServersResponse> GetNetServersAsync(GetNetServersRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetServerDriversFullInfo", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetServerDriversFullInfoResponse")]
        [XmlSerializerFormat]
        GetServerDriversFullInfoResponse GetServerDriversFullInfo(GetServerDriversFullInfoRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetServerDriversFullInfo", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetServerDriversFullInfoResponse")]
        Task<GetServerDriversFullInfoResponse> GetServerDriversFullInfoAsync(GetServerDriversFullInfoRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployees", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesResponse")]
        [XmlSerializerFormat]
        GetAcsEmployeesResponse GetAcsEmployees(GetAcsEmployeesRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployees", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesResponse")]
        Task<GetAcsEmployeesResponse> GetAcsEmployeesAsync(GetAcsEmployeesRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesByGroup", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesByGroupResponse")]
        [XmlSerializerFormat]
        GetAcsEmployeesByGroupResponse GetAcsEmployeesByGroup(GetAcsEmployeesByGroupRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesByGroup", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesByGroupResponse")]
        Task<GetAcsEmployeesByGroupResponse> GetAcsEmployeesByGroupAsync(GetAcsEmployeesByGroupRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeGroups", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeGroupsResponse")]
        [XmlSerializerFormat]
        GetAcsEmployeeGroupsResponse GetAcsEmployeeGroups(GetAcsEmployeeGroupsRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeGroups", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeGroupsResponse")]
        Task<GetAcsEmployeeGroupsResponse> GetAcsEmployeeGroupsAsync(GetAcsEmployeeGroupsRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeGroup", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeGroupResponse")]
        [XmlSerializerFormat]
        GetAcsEmployeeGroupResponse GetAcsEmployeeGroup(GetAcsEmployeeGroupRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeGroup", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeGroupResponse")]
        Task<GetAcsEmployeeGroupResponse> GetAcsEmployeeGroupAsync(GetAcsEmployeeGroupRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetDictionaryElements", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetDictionaryElementsResponse")]
        [XmlSerializerFormat]
        GetDictionaryElementsResponse GetDictionaryElements(GetDictionaryElementsRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetDictionaryElements", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetDictionaryElementsResponse")]
        Task<GetDictionaryElementsResponse> GetDictionaryElementsAsync(GetDictionaryElementsRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetPageFilterredIncidents", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetPageFilterredIncidentsResponse")]
        [XmlSerializerFormat]
        GetPageFilterredIncidentsResponse GetPageFilterredIncidents(GetPageFilterredIncidentsRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetPageFilterredIncidents", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetPageFilterredIncidentsResponse")]
        Task<GetPageFilterredIncidentsResponse> GetPageFilterredIncidentsAsync(GetPageFilterredIncidentsRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetFolders", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetFoldersResponse")]
        [XmlSerializerFormat]
        GetFoldersResponse GetFolders(GetFoldersRequest request);

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILNetworkService/GetFolders", ReplyAction = "http://www.rusguardsecurity.ru/ILNetworkService/GetFoldersResponse")]
        Task<GetFoldersResponse> GetFoldersAsync(GetFoldersRequest request);
    }

    public partial class LNetworkServiceClient
    {
        /// <summary>
        /// Mono's WCF client sends a task-returning operation as an operation of its own (XAsync) and
        /// can't read its answer; there, the task forms run the operation's blocking form on the pool.
        /// </summary>
        protected override ILNetworkService CreateChannel()
        {
            ILNetworkService channel = base.CreateChannel();
            return Type.GetType("Mono.Runtime") == null ? channel : (ILNetworkService)new TaskOperationProxy(channel).GetTransparentProxy();
        }

        GetEventsResponse ILNetworkService.GetEvents(GetEventsRequest request)
        {
            return base.Channel.GetEvents(request);
        }

        GetLastEventResponse ILNetworkService.GetLastEvent(GetLastEventRequest request)
        {
            return base.Channel.GetLastEvent(request);
        }

        GetLogMessageTypesResponse ILNetworkService.GetLogMessageTypes(GetLogMessageTypesRequest request)
        {
            return base.Channel.GetLogMessageTypes(request);
        }

        Task<GetLogMessageTypesResponse> ILNetworkService.GetLogMessageTypesAsync(GetLogMessageTypesRequest request)
        {
            return base.Channel.GetLogMessageTypesAsync(request);
        }

        GetLogMessageSubtypesResponse ILNetworkService.GetLogMessageSubtypes(GetLogMessageSubtypesRequest request)
        {
            return base.Channel.GetLogMessageSubtypes(request);
        }

        Task<GetLogMessageSubtypesResponse> ILNetworkService.GetLogMessageSubtypesAsync(GetLogMessageSubtypesRequest request)
        {
            return base.Channel.GetLogMessageSubtypesAsync(request);
        }

        GetAllNetsResponse ILNetworkService.GetAllNets(GetAllNetsRequest request)
        {
            return base.Channel.GetAllNets(request);
        }

        Task<GetAllNetsResponse> ILNetworkService.GetAllNetsAsync(GetAllNetsRequest request)
        {
            return base.Channel.GetAllNetsAsync(request);
        }

        GetNetServersResponse ILNetworkService.GetNetServers(GetNetServersRequest request)
        {
            return base.Channel.GetNetServers(request);
        }

        Task<GetNetServersResponse> ILNetworkService.GetNetServersAsync(GetNetServersRequest request)
        {
            return base.Channel.GetNetServersAsync(request);
        }

        GetServerDriversFullInfoResponse ILNetworkService.GetServerDriversFullInfo(GetServerDriversFullInfoRequest request)
        {
            return base.Channel.GetServerDriversFullInfo(request);
        }

        Task<GetServerDriversFullInfoResponse> ILNetworkService.GetServerDriversFullInfoAsync(GetServerDriversFullInfoRequest request)
        {
            return base.Channel.GetServerDriversFullInfoAsync(request);
        }

        GetAcsEmployeesResponse ILNetworkService.GetAcsEmployees(GetAcsEmployeesRequest request)
        {
            return base.Channel.GetAcsEmployees(request);
        }

        Task<GetAcsEmployeesResponse> ILNetworkService.GetAcsEmployeesAsync(GetAcsEmployeesRequest request)
        {
            return base.Channel.GetAcsEmployeesAsync(request);
        }

        GetAcsEmployeesByGroupResponse ILNetworkService.GetAcsEmployeesByGroup(GetAcsEmployeesByGroupRequest request)
        {
            return base.Channel.GetAcsEmployeesByGroup(request);
        }

        Task<GetAcsEmployeesByGroupResponse> ILNetworkService.GetAcsEmployeesByGroupAsync(GetAcsEmployeesByGroupRequest request)
        {
            return base.Channel.GetAcsEmployeesByGroupAsync(request);
        }

        GetAcsEmployeeGroupsResponse ILNetworkService.GetAcsEmployeeGroups(GetAcsEmployeeGroupsRequest request)
        {
            return base.Channel.GetAcsEmployeeGroups(request);
        }

        Task<GetAcsEmployeeGroupsResponse> ILNetworkService.GetAcsEmployeeGroupsAsync(GetAcsEmployeeGroupsRequest request)
        {
            return base.Channel.GetAcsEmployeeGroupsAsync(request);
        }

        GetAcsEmployeeGroupResponse ILNetworkService.GetAcsEmployeeGroup(GetAcsEmployeeGroupRequest request)
        {
            return base.Channel.GetAcsEmployeeGroup(request);
        }

        Task<GetAcsEmployeeGroupResponse> ILNetworkService.GetAcsEmployeeGroupAsync(GetAcsEmployeeGroupRequest request)
        {
            return base.Channel.GetAcsEmployeeGroupAsync(request);
        }

        public LNetworkServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        GetDictionaryElementsResponse ILNetworkService.GetDictionaryElements(GetDictionaryElementsRequest request)
        {
            return base.Channel.GetDictionaryElements(request);
        }

        Task<GetDictionaryElementsResponse> ILNetworkService.GetDictionaryElementsAsync(GetDictionaryElementsRequest request)
        {
            return base.Channel.GetDictionaryElementsAsync(request);
        }

        GetPageFilterredIncidentsResponse ILNetworkService.GetPageFilterredIncidents(GetPageFilterredIncidentsRequest request)
        {
            return base.Channel.GetPageFilterredIncidents(request);
        }

        Task<GetPageFilterredIncidentsResponse> ILNetworkService.GetPageFilterredIncidentsAsync(GetPageFilterredIncidentsRequest request)
        {
            return base.Channel.GetPageFilterredIncidentsAsync(request);
        }

        GetFoldersResponse ILNetworkService.GetFolders(GetFoldersRequest request)
        {
            return base.Channel.GetFolders(request);
        }

        Task<GetFoldersResponse> ILNetworkService.GetFoldersAsync(GetFoldersRequest request)
        {
            return base.Channel.GetFoldersAsync(request);
        }

        public string Connect()
        {
            return base.Channel.Connect();
        }

        public Task<string> ConnectAsync()
        {
            return base.Channel.ConnectAsync();
        }

        public void Disconnect(string connectionId)
        {
            base.Channel.Disconnect(connectionId);
        }

        public LogData GetEvents(long fromMessageId, DateTime fromDateTime, DateTime toDateTime, LogMsgType[] msgTypes, LogMsgSubType[] msgSubTypes, string[] subjectIDs, LogSubjectType subjectType, int pageNumber, int pageSize, LogMessageSortedColumn sortedColumn, SortOrder sortOrder)
        {
            var inValue = new GetEventsRequest(fromMessageId, fromDateTime, toDateTime, msgTypes, msgSubTypes, subjectIDs, subjectType, pageNumber, pageSize, sortedColumn, sortOrder);
            return base.Channel.GetEvents(inValue).GetEventsResult;
        }

        public LogData GetLastEvent(LogMsgType[] msgTypes, LogMsgSubType[] msgSubTypes, string[] subjectIDs, LogSubjectType subjectType)
        {
            return base.Channel.GetLastEvent(new GetLastEventRequest(msgTypes, msgSubTypes, subjectIDs, subjectType)).GetLastEventResult;
        }

        public LogMessageSubtypeSlimInfo[] GetLogMessageSubtypes()
        {
            return base.Channel.GetLogMessageSubtypes(new GetLogMessageSubtypesRequest()).GetLogMessageSubtypesResult;
        }

        public Task<GetAllNetsResponse> GetAllNetsAsync()
        {
            return base.Channel.GetAllNetsAsync(new GetAllNetsRequest());
        }

        public Task<GetNetServersResponse> GetNetServersAsync(string id)
        {
            return base.Channel.GetNetServersAsync(new GetNetServersRequest(id));
        }

        public Task<GetServerDriversFullInfoResponse> GetServerDriversFullInfoAsync(string serverID, string workplaceModuleId)
        {
            return base.Channel.GetServerDriversFullInfoAsync(new GetServerDriversFullInfoRequest(serverID, workplaceModuleId));
        }

        public Task<GetAcsEmployeesResponse> GetAcsEmployeesAsync(int pageNumber, int pageSize, EmployeeSortedColumn sortedColumn, SortOrder sortOrder, bool includeSubgroups, string[] groupIds, bool includeDismissedEmployees, string search)
        {
            return base.Channel.GetAcsEmployeesAsync(new GetAcsEmployeesRequest
            {
                pageNumber = pageNumber,
                pageSize = pageSize,
                sortedColumn = sortedColumn,
                sortOrder = sortOrder,
                includeSubgroups = includeSubgroups,
                groupIds = groupIds,
                includeDismissedEmployees = includeDismissedEmployees,
                search = search
            });
        }

        public Task<GetAcsEmployeesByGroupResponse> GetAcsEmployeesByGroupAsync(string groupId, bool includeRemovedEmployees)
        {
            return base.Channel.GetAcsEmployeesByGroupAsync(new GetAcsEmployeesByGroupRequest { groupId = groupId, includeRemovedEmployees = includeRemovedEmployees });
        }

        public Task<GetAcsEmployeeGroupsResponse> GetAcsEmployeeGroupsAsync()
        {
            return base.Channel.GetAcsEmployeeGroupsAsync(new GetAcsEmployeeGroupsRequest());
        }

        public Task<GetAcsEmployeeGroupResponse> GetAcsEmployeeGroupAsync(string id)
        {
            return base.Channel.GetAcsEmployeeGroupAsync(new GetAcsEmployeeGroupRequest { id = id });
        }

        /// <summary>Hands each call on to the channel; a task form XAsync runs X there on the pool.</summary>
        private class TaskOperationProxy : RealProxy, IRemotingTypeInfo
        {
            private readonly ILNetworkService _channel;

            public TaskOperationProxy(ILNetworkService channel)
                : base(typeof(ILNetworkService))
            {
                _channel = channel;
            }

            public string TypeName { get; set; }

            public bool CanCastTo(Type fromType, object o)
            {
                return fromType.IsInstanceOfType(_channel);
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                object[] args = call.Args;
                MethodInfo blocking = typeof(Task).IsAssignableFrom(method.ReturnType) && method.Name.EndsWith("Async", StringComparison.Ordinal)
                    ? typeof(ILNetworkService).GetMethod(method.Name.Substring(0, method.Name.Length - 5), method.GetParameters().Select(p => p.ParameterType).ToArray())
                    : null;
                try
                {
                    object result = blocking == null
                        ? method.Invoke(_channel, args)
                        : typeof(TaskOperationProxy).GetMethod(nameof(Run), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(blocking.ReturnType)
                            .Invoke(null, new object[] { (Func<object>)(() => Unwrap(() => blocking.Invoke(_channel, args))) });
                    return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException ex)
                {
                    return new ReturnMessage(ex.InnerException, call);
                }
            }

            private static Task<T> Run<T>(Func<object> operation)
            {
                return Task.Run(() => (T)operation());
            }

            private static object Unwrap(Func<object> operation)
            {
                try
                {
                    return operation();
                }
                catch (TargetInvocationException ex)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    throw;
                }
            }
        }
    }

    [MessageContract(WrapperName = "GetLogMessageTypes", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetLogMessageTypesRequest
    {
    }

    [MessageContract(WrapperName = "GetLogMessageSubtypes", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetLogMessageSubtypesRequest
    {
    }

    [MessageContract(WrapperName = "GetLogMessageSubtypesResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetLogMessageSubtypesResponse
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public LogMessageSubtypeSlimInfo[] GetLogMessageSubtypesResult;
    }

    [MessageContract(WrapperName = "GetAllNets", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAllNetsRequest
    {
    }

    [MessageContract(WrapperName = "GetServerDriversFullInfoResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetServerDriversFullInfoResponse
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public LDriverFullInfo[] GetServerDriversFullInfoResult;
    }

    [MessageContract(WrapperName = "GetAcsEmployees", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAcsEmployeesRequest
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public int pageNumber;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public int pageSize;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        public EmployeeSortedColumn sortedColumn;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        public SortOrder sortOrder;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 4)]
        public bool includeSubgroups;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 5)]
        public string[] groupIds;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 6)]
        public bool includeDismissedEmployees;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 7)]
        public string search;
    }

    [MessageContract(WrapperName = "GetAcsEmployeesResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAcsEmployeesResponse
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public AcsEmployeesData GetAcsEmployeesResult;
    }

    [MessageContract(WrapperName = "GetAcsEmployeesByGroup", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAcsEmployeesByGroupRequest
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string groupId;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public bool includeRemovedEmployees;
    }

    [MessageContract(WrapperName = "GetAcsEmployeesByGroupResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAcsEmployeesByGroupResponse
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public AcsEmployeeSlim[] GetAcsEmployeesByGroupResult;
    }

    [MessageContract(WrapperName = "GetAcsEmployeeGroups", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAcsEmployeeGroupsRequest
    {
    }

    [MessageContract(WrapperName = "GetAcsEmployeeGroupsResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAcsEmployeeGroupsResponse
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public AcsEmployeeGroup[] GetAcsEmployeeGroupsResult;
    }

    [MessageContract(WrapperName = "GetAcsEmployeeGroup", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAcsEmployeeGroupRequest
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string id;
    }

    [MessageContract(WrapperName = "GetAcsEmployeeGroupResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAcsEmployeeGroupResponse
    {
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public AcsEmployeeGroup GetAcsEmployeeGroupResult;
    }

    [MessageContract(WrapperName = "GetDictionaryElementsResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetDictionaryElementsResponse
    {
    }

    [MessageContract(WrapperName = "GetPageFilterredIncidentsResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetPageFilterredIncidentsResponse
    {
    }

    [MessageContract(WrapperName = "GetFoldersResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetFoldersResponse
    {
    }
}
