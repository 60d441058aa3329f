// The request and response messages of ILNetworkService that the generated client builds and reads and that
// are not among the generated files: written from that client (the fields it sets, the result it reads).
using System;

namespace CalraTec
{
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindEmployees", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class FindEmployeesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public SearchCondition searchCondition;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="FindGroups", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class FindGroupsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public GroupTypeSearch typeSearch;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="FindVehicle", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class FindVehicleRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public VehicleTypeSearch typeSearch;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public VehicleSortColumn sortColumn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public SortOrder sortOrder;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="FindViolationByEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class FindViolationByEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public ViolatorFilter violatorFilter;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GeEmployeesViewMetadata", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GeEmployeesViewMetadataRequest
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GeEmployeesView", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GeEmployeesViewRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeeForRemoteTerminal", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeeForRemoteTerminalRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public long keyNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string remoteTerminalModuleId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public bool withPhoto;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeeGroupsFull", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeeGroupsFullRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public bool includeRemoved;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeeIDsByTableNumbers", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeeIDsByTableNumbersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public int[] tableNumbers;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public bool includeRemovedEmployees;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeePhotoByType", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeePhotoByTypeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int photoNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public EmployeeImageType imageType;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeePhotoInfos", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeePhotoInfosRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public bool includeRemovedEmployees;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeePhoto", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeePhotoRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int photoNumber;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeesByTableNumbers", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeesByTableNumbersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public int[] tableNumbers;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeesDocuments", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeesDocumentsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeesGuidsByGroups", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeesGuidsByGroupsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] groupIds;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public bool isShowRemoved;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsKeysForEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsKeysForEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsKeysForEmployeeWithLostIncludeRemovedEmployees", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public bool withLost;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public bool includeRemovedEmployees;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsKeysForEmployeeWithLost", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsKeysForEmployeeWithLostRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public bool withLost;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllBranch", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAllBranchRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public int pageNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageSize;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public BranchSortedColumn sortedColumn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public SortOrder sortOrder;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAssignedAcsKeyByKeyNumber", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAssignedAcsKeyByKeyNumberRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public long keyNumber;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBranch", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetBranchRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string _id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCardType", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetCardTypeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCardTypes", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetCardTypesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public int pageNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageSize;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public CardTypeSortedColumn sortedColumn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public SortOrder sortOrder;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDictionaryElements", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetDictionaryElementsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public int pageNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageSize;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public DictionaryElementSortedColumn sortedColumn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public SortOrder sortOrder;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public DictionaryType type;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public bool isIgnoreIncientRigths;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDictionaryElementsWithFilter", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetDictionaryElementsWithFilterRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public int pageNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageSize;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public DictionaryElementSortedColumn sortedColumn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public SortOrder sortOrder;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public DictionaryType type;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public bool isIgnoreIncientRigths;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=6)]
        public DictionaryElementsFilter filter;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDriversOfReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetDriversOfReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeeGroupsOfReactionAction", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeeGroupsOfReactionActionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string actionId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeePosition", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeePositionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeePositionsForIncident", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeePositionsForIncidentRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public int pageNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageSize;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public EmployeePositionSortedColumn sortedColumn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public SortOrder sortOrder;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeePositions", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeePositionsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public int pageNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageSize;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public EmployeePositionSortedColumn sortedColumn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public SortOrder sortOrder;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeesByAccessLevel", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeesByAccessLevelRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string accessLevelId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeesByCardType", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeesByCardTypeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string cardType;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public System.Nullable<System.DateTime> moficationDateTime;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeesOfReactionAction", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeesOfReactionActionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string actionId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeesOfReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeesOfReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public bool isShowRemoved;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFolderForAccessLevel", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetFolderForAccessLevelRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string accessLevelId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncident", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetIncidentRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncidentTemplates", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetIncidentTemplatesRequest
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncidents", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetIncidentsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public int pageNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageSize;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public IncidentSortedColumn sortedColumn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public SortOrder sortOrder;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public IncidentsFilter filter;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLogMessageSubtypesOfReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetLogMessageSubtypesOfReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployees", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string vehicleId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public bool includeRemovedEmployees;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationAssignmentsForEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetOrganizationAssignmentsForEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string vehicleId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationAssignmentsForVehicle", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetOrganizationAssignmentsForVehicleRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string vehicleId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public bool includeRemoved;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationForEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetOrganizationForEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationForVehicle", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetOrganizationForVehicleRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string vehicleId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageFilterredIncidents", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetPageFilterredIncidentsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public int pageNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageSize;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public IncidentSortedColumn sortedColumn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public SortOrder sortOrder;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public IncidentsFilter filter;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public bool onlyCount;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReactionExecuteProgramAction", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReactionExecuteProgramActionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReactionFullInfo", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReactionFullInfoRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReactionRecordVideoAction", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReactionRecordVideoActionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReactionSendEmailAction", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReactionSendEmailActionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReactionSendSMSAction", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReactionSendSMSActionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReactions", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReactionsRequest
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReports", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReportsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportIdentity;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSubdivisionsForEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetSubdivisionsForEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string organizationId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSubdivisionsForVehicle", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetSubdivisionsForVehicleRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string vehicleId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string organizationId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadUserPass", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class LoadUserPassRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SearchFirebirdIncidents", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SearchFirebirdIncidentsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public ViolatorFilter filter;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDriversOfReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetDriversOfReportParametersResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] GetDriversOfReportParametersResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeeGroupsOfReactionActionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeeGroupsOfReactionActionResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] GetEmployeeGroupsOfReactionActionResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeesOfReactionActionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeesOfReactionActionResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] GetEmployeesOfReactionActionResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeesOfReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeesOfReportParametersResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] GetEmployeesOfReportParametersResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFavoriteFolderForEmployeeGroupByWorkplaceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetFavoriteFolderForEmployeeGroupByWorkplaceResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FavoriteFolderInfo GetFavoriteFolderForEmployeeGroupByWorkplaceResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFoldersWithAccessLevelResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetFoldersWithAccessLevelResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FolderInfoWithAccessLevel[] GetFoldersWithAccessLevelResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLogMessageSubtypesOfReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetLogMessageSubtypesOfReportParametersResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.LogMsgSubType[] GetLogMessageSubtypesOfReportParametersResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReactionExecuteProgramActionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReactionExecuteProgramActionResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ReactionExecuteProgramActionSlimInfo GetReactionExecuteProgramActionResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReactionFullInfoResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReactionFullInfoResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ReactionFullInfo GetReactionFullInfoResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReactionRecordVideoActionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReactionRecordVideoActionResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ReactionRecordVideoActionSlimInfo GetReactionRecordVideoActionResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReactionSendEmailActionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReactionSendEmailActionResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ReactionSendEmailActionSlimInfo GetReactionSendEmailActionResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReactionSendSMSActionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReactionSendSMSActionResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ReactionSendSMSActionSlimInfo GetReactionSendSMSActionResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReactionsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReactionsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ReactionSlimInfo[] GetReactionsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReportsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReportsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ReportSlimInfo[] GetReportsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadUserPassResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class LoadUserPassResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.UserPassFullData LoadUserPassResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="FindEmployeesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class FindEmployeesResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsEmployee[] FindEmployeesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="FindGroupsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class FindGroupsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] FindGroupsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="FindVehicleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class FindVehicleResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsVehicleSearched[] FindVehicleResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="FindViolationByEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class FindViolationByEmployeeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public Violation[] FindViolationByEmployeeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GeEmployeesViewMetadataResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GeEmployeesViewMetadataResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public EmployeeViewFieldMetadata[] GeEmployeesViewMetadataResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GeEmployeesViewResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GeEmployeesViewResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public System.Data.DataSet GeEmployeesViewResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeeForRemoteTerminalResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeeForRemoteTerminalResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public EmployeeInfo GetAcsEmployeeForRemoteTerminalResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeeGroupsFullResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeeGroupsFullResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsEmployeeGroup[] GetAcsEmployeeGroupsFullResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeeIDsByTableNumbersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeeIDsByTableNumbersResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] GetAcsEmployeeIDsByTableNumbersResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeePhotoByTypeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeePhotoByTypeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public byte[] GetAcsEmployeePhotoByTypeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeePhotoInfosResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeePhotoInfosResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsEmployeePhotosInfo[] GetAcsEmployeePhotoInfosResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeePhotoResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeePhotoResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public byte[] GetAcsEmployeePhotoResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsEmployeeFull GetAcsEmployeeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeesByTableNumbersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeesByTableNumbersResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsEmployeeFull[] GetAcsEmployeesByTableNumbersResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeesDocumentsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeesDocumentsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsEmployeeDocumentsData GetAcsEmployeesDocumentsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsEmployeesGuidsByGroupsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsEmployeesGuidsByGroupsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] GetAcsEmployeesGuidsByGroupsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsKeysForEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsKeysForEmployeeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsKeyInfo[] GetAcsKeysForEmployeeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsKeyInfo[] GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsKeysForEmployeeWithLostResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAcsKeysForEmployeeWithLostResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsKeyInfo[] GetAcsKeysForEmployeeWithLostResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllBranchResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAllBranchResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public BranchData GetAllBranchResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAssignedAcsKeyByKeyNumberResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAssignedAcsKeyByKeyNumberResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsKeyInfo GetAssignedAcsKeyByKeyNumberResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBranchResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetBranchResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public BranchInfo GetBranchResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCardTypeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetCardTypeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CardTypeInfo GetCardTypeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCardTypesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetCardTypesResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CardTypesInfoData GetCardTypesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDictionaryElementsWithFilterResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetDictionaryElementsWithFilterResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public DictionaryElementsInfoData GetDictionaryElementsWithFilterResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeePositionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeePositionResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public LEmployeePositionInfo GetEmployeePositionResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeePositionsForIncidentResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeePositionsForIncidentResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public LEmployeePositionsData GetEmployeePositionsForIncidentResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeePositionsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeePositionsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public LEmployeePositionsData GetEmployeePositionsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeesByAccessLevelResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeesByAccessLevelResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public EmployeeShortInfo[] GetEmployeesByAccessLevelResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeesByCardTypeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeesByCardTypeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public EmployeeModificationInfo[] GetEmployeesByCardTypeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncidentResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetIncidentResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public IncidentElementFullInfo GetIncidentResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncidentTemplatesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetIncidentTemplatesResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public IncidentTemplateInfo[] GetIncidentTemplatesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncidentsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetIncidentsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public IncidentsInfoData GetIncidentsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public Employee2OrganizationAssignmentFull[] GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationAssignmentsForEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetOrganizationAssignmentsForEmployeeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public Employee2OrganizationAssignmentFull[] GetOrganizationAssignmentsForEmployeeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationAssignmentsForVehicleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetOrganizationAssignmentsForVehicleResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public Employee2OrganizationAssignmentFull[] GetOrganizationAssignmentsForVehicleResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationForEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetOrganizationForEmployeeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public DictionaryElementInfo[] GetOrganizationForEmployeeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationForVehicleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetOrganizationForVehicleResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public DictionaryElementInfo[] GetOrganizationForVehicleResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSubdivisionsForEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetSubdivisionsForEmployeeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public DictionaryElementInfo[] GetSubdivisionsForEmployeeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSubdivisionsForVehicleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetSubdivisionsForVehicleResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public DictionaryElementInfo[] GetSubdivisionsForVehicleResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SearchFirebirdIncidentsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SearchFirebirdIncidentsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public FirebirdIncidentEventsResult[] SearchFirebirdIncidentsResult;
    }
}
