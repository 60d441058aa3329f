// The access-control service's contract (ONVIF PACS port), written from its generated client in
// Reference.cs, whose interface was not in the sources. Mono's WCF client reads XmlSerializerFormat
// only on the operations, so each carries it; it answers the task-based ones with no task, so the
// plug-in calls the others.
using System.ServiceModel;
using System.Threading.Tasks;

namespace ParsecPlugin.Onvif.AccessControlService
{
    [ServiceContract(Namespace = PACSNamespace.Value, ConfigurationName = "ParsecPlugin.Onvif.AccessControlService.PACSPort")]
    public interface PACSPort
    {
        [OperationContract(Action = PACSNamespace.Value + "/GetServiceCapabilities", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        ServiceCapabilities GetServiceCapabilities();

        [OperationContract(Action = PACSNamespace.Value + "/GetServiceCapabilities", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<ServiceCapabilities> GetServiceCapabilitiesAsync();

        [OperationContract(Action = PACSNamespace.Value + "/GetAccessPointInfo", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        GetAccessPointInfoResponse GetAccessPointInfo(GetAccessPointInfoRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAccessPointInfo", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<GetAccessPointInfoResponse> GetAccessPointInfoAsync(GetAccessPointInfoRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAccessPointInfoList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        GetAccessPointInfoListResponse GetAccessPointInfoList(GetAccessPointInfoListRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAccessPointInfoList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<GetAccessPointInfoListResponse> GetAccessPointInfoListAsync(GetAccessPointInfoListRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAccessPoints", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        GetAccessPointsResponse GetAccessPoints(GetAccessPointsRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAccessPoints", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<GetAccessPointsResponse> GetAccessPointsAsync(GetAccessPointsRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAccessPointList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        GetAccessPointListResponse GetAccessPointList(GetAccessPointListRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAccessPointList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<GetAccessPointListResponse> GetAccessPointListAsync(GetAccessPointListRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/CreateAccessPoint", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        string CreateAccessPoint(AccessPoint AccessPoint);

        [OperationContract(Action = PACSNamespace.Value + "/CreateAccessPoint", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<string> CreateAccessPointAsync(AccessPoint AccessPoint);

        [OperationContract(Action = PACSNamespace.Value + "/SetAccessPoint", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        void SetAccessPoint(AccessPoint AccessPoint);

        [OperationContract(Action = PACSNamespace.Value + "/SetAccessPoint", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task SetAccessPointAsync(AccessPoint AccessPoint);

        [OperationContract(Action = PACSNamespace.Value + "/ModifyAccessPoint", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        void ModifyAccessPoint(AccessPoint AccessPoint);

        [OperationContract(Action = PACSNamespace.Value + "/ModifyAccessPoint", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task ModifyAccessPointAsync(AccessPoint AccessPoint);

        [OperationContract(Action = PACSNamespace.Value + "/DeleteAccessPoint", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        void DeleteAccessPoint(string Token);

        [OperationContract(Action = PACSNamespace.Value + "/DeleteAccessPoint", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task DeleteAccessPointAsync(string Token);

        [OperationContract(Action = PACSNamespace.Value + "/SetAccessPointAuthenticationProfile", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        void SetAccessPointAuthenticationProfile(string Token, string AuthenticationProfileToken);

        [OperationContract(Action = PACSNamespace.Value + "/SetAccessPointAuthenticationProfile", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task SetAccessPointAuthenticationProfileAsync(string Token, string AuthenticationProfileToken);

        [OperationContract(Action = PACSNamespace.Value + "/DeleteAccessPointAuthenticationProfile", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        void DeleteAccessPointAuthenticationProfile(string Token);

        [OperationContract(Action = PACSNamespace.Value + "/DeleteAccessPointAuthenticationProfile", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task DeleteAccessPointAuthenticationProfileAsync(string Token);

        [OperationContract(Action = PACSNamespace.Value + "/GetAreaInfo", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        GetAreaInfoResponse GetAreaInfo(GetAreaInfoRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAreaInfo", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<GetAreaInfoResponse> GetAreaInfoAsync(GetAreaInfoRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAreaInfoList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        GetAreaInfoListResponse GetAreaInfoList(GetAreaInfoListRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAreaInfoList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<GetAreaInfoListResponse> GetAreaInfoListAsync(GetAreaInfoListRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAreas", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        GetAreasResponse GetAreas(GetAreasRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAreas", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<GetAreasResponse> GetAreasAsync(GetAreasRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAreaList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        GetAreaListResponse GetAreaList(GetAreaListRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/GetAreaList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<GetAreaListResponse> GetAreaListAsync(GetAreaListRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/CreateArea", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        string CreateArea(Area Area);

        [OperationContract(Action = PACSNamespace.Value + "/CreateArea", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<string> CreateAreaAsync(Area Area);

        [OperationContract(Action = PACSNamespace.Value + "/SetArea", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        void SetArea(Area Area);

        [OperationContract(Action = PACSNamespace.Value + "/SetArea", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task SetAreaAsync(Area Area);

        [OperationContract(Action = PACSNamespace.Value + "/ModifyArea", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        void ModifyArea(Area Area);

        [OperationContract(Action = PACSNamespace.Value + "/ModifyArea", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task ModifyAreaAsync(Area Area);

        [OperationContract(Action = PACSNamespace.Value + "/DeleteArea", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        void DeleteArea(string Token);

        [OperationContract(Action = PACSNamespace.Value + "/DeleteArea", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task DeleteAreaAsync(string Token);

        [OperationContract(Action = PACSNamespace.Value + "/GetAccessPointState", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        AccessPointState GetAccessPointState(string Token);

        [OperationContract(Action = PACSNamespace.Value + "/GetAccessPointState", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<AccessPointState> GetAccessPointStateAsync(string Token);

        [OperationContract(Action = PACSNamespace.Value + "/EnableAccessPoint", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        void EnableAccessPoint(string Token);

        [OperationContract(Action = PACSNamespace.Value + "/EnableAccessPoint", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task EnableAccessPointAsync(string Token);

        [OperationContract(Action = PACSNamespace.Value + "/DisableAccessPoint", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        void DisableAccessPoint(string Token);

        [OperationContract(Action = PACSNamespace.Value + "/DisableAccessPoint", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task DisableAccessPointAsync(string Token);

        [OperationContract(Action = PACSNamespace.Value + "/ExternalAuthorization", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        void ExternalAuthorization(string AccessPointToken, string CredentialToken, string Reason, Decision Decision);

        [OperationContract(Action = PACSNamespace.Value + "/ExternalAuthorization", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task ExternalAuthorizationAsync(string AccessPointToken, string CredentialToken, string Reason, Decision Decision);

        [OperationContract(Action = PACSNamespace.Value + "/Feedback", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        FeedbackResponse Feedback(FeedbackRequest request);

        [OperationContract(Action = PACSNamespace.Value + "/Feedback", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<FeedbackResponse> FeedbackAsync(FeedbackRequest request);
    }

    internal static class PACSNamespace
    {
        public const string Value = "http://www.onvif.org/ver10/accesscontrol/wsdl";
    }
}
