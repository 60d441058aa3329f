// The service contract that the generated LNetwork clients call (their explicit members and channel calls),
// written from those clients: each operation as they send it, in the service's namespace.
using System;
using System.Threading.Tasks;

namespace CalraTec
{
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.rusguardsecurity.ru", ConfigurationName="CalraTec.ILNetworkService")]
    public partial interface ILNetworkService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetDictionaryElementsWithFilter", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetDictionaryElementsWithFilterResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetDictionaryElementsWithFilterResponse GetDictionaryElementsWithFilter(GetDictionaryElementsWithFilterRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetDictionaryElementsWithFilter", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetDictionaryElementsWithFilterResponse")]
        System.Threading.Tasks.Task<GetDictionaryElementsWithFilterResponse> GetDictionaryElementsWithFilterAsync(GetDictionaryElementsWithFilterRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetCardType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetCardTypeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetCardTypeResponse GetCardType(GetCardTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetCardType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetCardTypeResponse")]
        System.Threading.Tasks.Task<GetCardTypeResponse> GetCardTypeAsync(GetCardTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAllBranch", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAllBranchResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAllBranchResponse GetAllBranch(GetAllBranchRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAllBranch", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAllBranchResponse")]
        System.Threading.Tasks.Task<GetAllBranchResponse> GetAllBranchAsync(GetAllBranchRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetBranch", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetBranchResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetBranchResponse GetBranch(GetBranchRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetBranch", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetBranchResponse")]
        System.Threading.Tasks.Task<GetBranchResponse> GetBranchAsync(GetBranchRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetIncidents", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetIncidentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetIncidentsResponse GetIncidents(GetIncidentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetIncidents", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetIncidentsResponse")]
        System.Threading.Tasks.Task<GetIncidentsResponse> GetIncidentsAsync(GetIncidentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetIncidentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetIncidentResponse GetIncident(GetIncidentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetIncidentResponse")]
        System.Threading.Tasks.Task<GetIncidentResponse> GetIncidentAsync(GetIncidentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/SearchFirebirdIncidents", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/SearchFirebirdIncidentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SearchFirebirdIncidentsResponse SearchFirebirdIncidents(SearchFirebirdIncidentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/SearchFirebirdIncidents", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/SearchFirebirdIncidentsResponse")]
        System.Threading.Tasks.Task<SearchFirebirdIncidentsResponse> SearchFirebirdIncidentsAsync(SearchFirebirdIncidentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/FindViolationByEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/FindViolationByEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        FindViolationByEmployeeResponse FindViolationByEmployee(FindViolationByEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/FindViolationByEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/FindViolationByEmployeeResponse")]
        System.Threading.Tasks.Task<FindViolationByEmployeeResponse> FindViolationByEmployeeAsync(FindViolationByEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetIncidentTemplates", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetIncidentTemplatesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetIncidentTemplatesResponse GetIncidentTemplates(GetIncidentTemplatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetIncidentTemplates", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetIncidentTemplatesResponse")]
        System.Threading.Tasks.Task<GetIncidentTemplatesResponse> GetIncidentTemplatesAsync(GetIncidentTemplatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationForEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetOrganizationForEmployeeResponse GetOrganizationForEmployee(GetOrganizationForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationForEmployeeResponse")]
        System.Threading.Tasks.Task<GetOrganizationForEmployeeResponse> GetOrganizationForEmployeeAsync(GetOrganizationForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetSubdivisionsForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetSubdivisionsForEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetSubdivisionsForEmployeeResponse GetSubdivisionsForEmployee(GetSubdivisionsForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetSubdivisionsForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetSubdivisionsForEmployeeResponse")]
        System.Threading.Tasks.Task<GetSubdivisionsForEmployeeResponse> GetSubdivisionsForEmployeeAsync(GetSubdivisionsForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationAssignmentsForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationAssignmentsForEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetOrganizationAssignmentsForEmployeeResponse GetOrganizationAssignmentsForEmployee(GetOrganizationAssignmentsForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationAssignmentsForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationAssignmentsForEmployeeResponse")]
        System.Threading.Tasks.Task<GetOrganizationAssignmentsForEmployeeResponse> GetOrganizationAssignmentsForEmployeeAsync(GetOrganizationAssignmentsForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployees", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesResponse GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployees(GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployees", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesResponse")]
        System.Threading.Tasks.Task<GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesResponse> GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesAsync(GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationForVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationForVehicleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetOrganizationForVehicleResponse GetOrganizationForVehicle(GetOrganizationForVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationForVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationForVehicleResponse")]
        System.Threading.Tasks.Task<GetOrganizationForVehicleResponse> GetOrganizationForVehicleAsync(GetOrganizationForVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetSubdivisionsForVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetSubdivisionsForVehicleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetSubdivisionsForVehicleResponse GetSubdivisionsForVehicle(GetSubdivisionsForVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetSubdivisionsForVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetSubdivisionsForVehicleResponse")]
        System.Threading.Tasks.Task<GetSubdivisionsForVehicleResponse> GetSubdivisionsForVehicleAsync(GetSubdivisionsForVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationAssignmentsForVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationAssignmentsForVehicleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetOrganizationAssignmentsForVehicleResponse GetOrganizationAssignmentsForVehicle(GetOrganizationAssignmentsForVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationAssignmentsForVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetOrganizationAssignmentsForVehicleResponse")]
        System.Threading.Tasks.Task<GetOrganizationAssignmentsForVehicleResponse> GetOrganizationAssignmentsForVehicleAsync(GetOrganizationAssignmentsForVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetCardTypes", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetCardTypesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetCardTypesResponse GetCardTypes(GetCardTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetCardTypes", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetCardTypesResponse")]
        System.Threading.Tasks.Task<GetCardTypesResponse> GetCardTypesAsync(GetCardTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeePosition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeePositionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetEmployeePositionResponse GetEmployeePosition(GetEmployeePositionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeePosition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeePositionResponse")]
        System.Threading.Tasks.Task<GetEmployeePositionResponse> GetEmployeePositionAsync(GetEmployeePositionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeePositions", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeePositionsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetEmployeePositionsResponse GetEmployeePositions(GetEmployeePositionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeePositions", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeePositionsResponse")]
        System.Threading.Tasks.Task<GetEmployeePositionsResponse> GetEmployeePositionsAsync(GetEmployeePositionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeePositionsForIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeePositionsForIncidentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetEmployeePositionsForIncidentResponse GetEmployeePositionsForIncident(GetEmployeePositionsForIncidentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeePositionsForIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeePositionsForIncidentResponse")]
        System.Threading.Tasks.Task<GetEmployeePositionsForIncidentResponse> GetEmployeePositionsForIncidentAsync(GetEmployeePositionsForIncidentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeGroupsFull", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeGroupsFullResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsEmployeeGroupsFullResponse GetAcsEmployeeGroupsFull(GetAcsEmployeeGroupsFullRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesGuidsByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesGuidsByGroupsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsEmployeesGuidsByGroupsResponse GetAcsEmployeesGuidsByGroups(GetAcsEmployeesGuidsByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesGuidsByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesGuidsByGroupsResponse")]
        System.Threading.Tasks.Task<GetAcsEmployeesGuidsByGroupsResponse> GetAcsEmployeesGuidsByGroupsAsync(GetAcsEmployeesGuidsByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsEmployeeResponse GetAcsEmployee(GetAcsEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeResponse")]
        System.Threading.Tasks.Task<GetAcsEmployeeResponse> GetAcsEmployeeAsync(GetAcsEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeForRemoteTerminal", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeForRemoteTerminalResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsEmployeeForRemoteTerminalResponse GetAcsEmployeeForRemoteTerminal(GetAcsEmployeeForRemoteTerminalRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeForRemoteTerminal", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeForRemoteTerminalResponse")]
        System.Threading.Tasks.Task<GetAcsEmployeeForRemoteTerminalResponse> GetAcsEmployeeForRemoteTerminalAsync(GetAcsEmployeeForRemoteTerminalRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GeEmployeesView", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GeEmployeesViewResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GeEmployeesViewResponse GeEmployeesView(GeEmployeesViewRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GeEmployeesView", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GeEmployeesViewResponse")]
        System.Threading.Tasks.Task<GeEmployeesViewResponse> GeEmployeesViewAsync(GeEmployeesViewRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GeEmployeesViewMetadata", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GeEmployeesViewMetadataResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GeEmployeesViewMetadataResponse GeEmployeesViewMetadata(GeEmployeesViewMetadataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GeEmployeesViewMetadata", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GeEmployeesViewMetadataResponse")]
        System.Threading.Tasks.Task<GeEmployeesViewMetadataResponse> GeEmployeesViewMetadataAsync(GeEmployeesViewMetadataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesByTableNumbers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesByTableNumbersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsEmployeesByTableNumbersResponse GetAcsEmployeesByTableNumbers(GetAcsEmployeesByTableNumbersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesByTableNumbers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesByTableNumbersResponse")]
        System.Threading.Tasks.Task<GetAcsEmployeesByTableNumbersResponse> GetAcsEmployeesByTableNumbersAsync(GetAcsEmployeesByTableNumbersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeIDsByTableNumbers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeIDsByTableNumbersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsEmployeeIDsByTableNumbersResponse GetAcsEmployeeIDsByTableNumbers(GetAcsEmployeeIDsByTableNumbersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeIDsByTableNumbers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeeIDsByTableNumbersResponse")]
        System.Threading.Tasks.Task<GetAcsEmployeeIDsByTableNumbersResponse> GetAcsEmployeeIDsByTableNumbersAsync(GetAcsEmployeeIDsByTableNumbersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesDocuments", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsEmployeesDocumentsResponse GetAcsEmployeesDocuments(GetAcsEmployeesDocumentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesDocuments", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeesDocumentsResponse")]
        System.Threading.Tasks.Task<GetAcsEmployeesDocumentsResponse> GetAcsEmployeesDocumentsAsync(GetAcsEmployeesDocumentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeePhotoInfos", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeePhotoInfosResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsEmployeePhotoInfosResponse GetAcsEmployeePhotoInfos(GetAcsEmployeePhotoInfosRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeePhotoInfos", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeePhotoInfosResponse")]
        System.Threading.Tasks.Task<GetAcsEmployeePhotoInfosResponse> GetAcsEmployeePhotoInfosAsync(GetAcsEmployeePhotoInfosRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeePhoto", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeePhotoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsEmployeePhotoResponse GetAcsEmployeePhoto(GetAcsEmployeePhotoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeePhoto", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeePhotoResponse")]
        System.Threading.Tasks.Task<GetAcsEmployeePhotoResponse> GetAcsEmployeePhotoAsync(GetAcsEmployeePhotoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeePhotoByType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeePhotoByTypeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsEmployeePhotoByTypeResponse GetAcsEmployeePhotoByType(GetAcsEmployeePhotoByTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeePhotoByType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsEmployeePhotoByTypeResponse")]
        System.Threading.Tasks.Task<GetAcsEmployeePhotoByTypeResponse> GetAcsEmployeePhotoByTypeAsync(GetAcsEmployeePhotoByTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesByAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesByAccessLevelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetEmployeesByAccessLevelResponse GetEmployeesByAccessLevel(GetEmployeesByAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesByAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesByAccessLevelResponse")]
        System.Threading.Tasks.Task<GetEmployeesByAccessLevelResponse> GetEmployeesByAccessLevelAsync(GetEmployeesByAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsKeysForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsKeysForEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsKeysForEmployeeResponse GetAcsKeysForEmployee(GetAcsKeysForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsKeysForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsKeysForEmployeeResponse")]
        System.Threading.Tasks.Task<GetAcsKeysForEmployeeResponse> GetAcsKeysForEmployeeAsync(GetAcsKeysForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesByCardType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesByCardTypeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetEmployeesByCardTypeResponse GetEmployeesByCardType(GetEmployeesByCardTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesByCardType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesByCardTypeResponse")]
        System.Threading.Tasks.Task<GetEmployeesByCardTypeResponse> GetEmployeesByCardTypeAsync(GetEmployeesByCardTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAssignedAcsKeyByKeyNumber", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAssignedAcsKeyByKeyNumberResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAssignedAcsKeyByKeyNumberResponse GetAssignedAcsKeyByKeyNumber(GetAssignedAcsKeyByKeyNumberRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAssignedAcsKeyByKeyNumber", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAssignedAcsKeyByKeyNumberResponse")]
        System.Threading.Tasks.Task<GetAssignedAcsKeyByKeyNumberResponse> GetAssignedAcsKeyByKeyNumberAsync(GetAssignedAcsKeyByKeyNumberRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsKeysForEmployeeWithLost", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsKeysForEmployeeWithLostResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsKeysForEmployeeWithLostResponse GetAcsKeysForEmployeeWithLost(GetAcsKeysForEmployeeWithLostRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsKeysForEmployeeWithLost", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsKeysForEmployeeWithLostResponse")]
        System.Threading.Tasks.Task<GetAcsKeysForEmployeeWithLostResponse> GetAcsKeysForEmployeeWithLostAsync(GetAcsKeysForEmployeeWithLostRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsKeysForEmployeeWithLostIncludeRemovedEmployees", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResponse GetAcsKeysForEmployeeWithLostIncludeRemovedEmployees(GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsKeysForEmployeeWithLostIncludeRemovedEmployees", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResponse")]
        System.Threading.Tasks.Task<GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResponse> GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesAsync(GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/FindEmployees", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/FindEmployeesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        FindEmployeesResponse FindEmployees(FindEmployeesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/FindEmployees", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/FindEmployeesResponse")]
        System.Threading.Tasks.Task<FindEmployeesResponse> FindEmployeesAsync(FindEmployeesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/FindGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/FindGroupsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        FindGroupsResponse FindGroups(FindGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/FindGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/FindGroupsResponse")]
        System.Threading.Tasks.Task<FindGroupsResponse> FindGroupsAsync(FindGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/FindVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/FindVehicleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        FindVehicleResponse FindVehicle(FindVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/FindVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/FindVehicleResponse")]
        System.Threading.Tasks.Task<FindVehicleResponse> FindVehicleAsync(FindVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFoldersWithAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFoldersWithAccessLevelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetFoldersWithAccessLevelResponse GetFoldersWithAccessLevel(CalraTec.GetFoldersWithAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFoldersWithAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFoldersWithAccessLevelResponse")]
        System.Threading.Tasks.Task<CalraTec.GetFoldersWithAccessLevelResponse> GetFoldersWithAccessLevelAsync(CalraTec.GetFoldersWithAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFolderForAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFolderForAccessLevelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetFolderForAccessLevelResponse GetFolderForAccessLevel(CalraTec.GetFolderForAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFolderForAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFolderForAccessLevelResponse")]
        System.Threading.Tasks.Task<CalraTec.GetFolderForAccessLevelResponse> GetFolderForAccessLevelAsync(CalraTec.GetFolderForAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFolders", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetFavoriteFoldersResponse GetFavoriteFolders(CalraTec.GetFavoriteFoldersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFolders", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersResponse")]
        System.Threading.Tasks.Task<CalraTec.GetFavoriteFoldersResponse> GetFavoriteFoldersAsync(CalraTec.GetFavoriteFoldersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersByWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersByWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetFavoriteFoldersByWorkplaceResponse GetFavoriteFoldersByWorkplace(CalraTec.GetFavoriteFoldersByWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersByWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersByWorkplaceResponse")]
        System.Threading.Tasks.Task<CalraTec.GetFavoriteFoldersByWorkplaceResponse> GetFavoriteFoldersByWorkplaceAsync(CalraTec.GetFavoriteFoldersByWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersWithEmployeeGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersWithEmployeeGroupsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetFavoriteFoldersWithEmployeeGroupsResponse GetFavoriteFoldersWithEmployeeGroups(CalraTec.GetFavoriteFoldersWithEmployeeGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersWithEmployeeGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersWithEmployeeGroupsResponse")]
        System.Threading.Tasks.Task<CalraTec.GetFavoriteFoldersWithEmployeeGroupsResponse> GetFavoriteFoldersWithEmployeeGroupsAsync(CalraTec.GetFavoriteFoldersWithEmployeeGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersWithEmployeeGroupsByWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResponse GetFavoriteFoldersWithEmployeeGroupsByWorkplace(CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersWithEmployeeGroupsByWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResponse")]
        System.Threading.Tasks.Task<CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResponse> GetFavoriteFoldersWithEmployeeGroupsByWorkplaceAsync(CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFolderForEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFolderForEmployeeGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetFavoriteFolderForEmployeeGroupResponse GetFavoriteFolderForEmployeeGroup(CalraTec.GetFavoriteFolderForEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFolderForEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFolderForEmployeeGroupResponse")]
        System.Threading.Tasks.Task<CalraTec.GetFavoriteFolderForEmployeeGroupResponse> GetFavoriteFolderForEmployeeGroupAsync(CalraTec.GetFavoriteFolderForEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFolderForEmployeeGroupByWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFolderForEmployeeGroupByWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceResponse GetFavoriteFolderForEmployeeGroupByWorkplace(CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFolderForEmployeeGroupByWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetFavoriteFolderForEmployeeGroupByWorkplaceResponse")]
        System.Threading.Tasks.Task<CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceResponse> GetFavoriteFolderForEmployeeGroupByWorkplaceAsync(CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetUserPasses", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetUserPassesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetUserPassesResponse GetUserPasses(CalraTec.GetUserPassesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetUserPasses", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetUserPassesResponse")]
        System.Threading.Tasks.Task<CalraTec.GetUserPassesResponse> GetUserPassesAsync(CalraTec.GetUserPassesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/LoadUserPass", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/LoadUserPassResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.LoadUserPassResponse LoadUserPass(CalraTec.LoadUserPassRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/LoadUserPass", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/LoadUserPassResponse")]
        System.Threading.Tasks.Task<CalraTec.LoadUserPassResponse> LoadUserPassAsync(CalraTec.LoadUserPassRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReactions", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetReactionsResponse GetReactions(CalraTec.GetReactionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReactions", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionsResponse")]
        System.Threading.Tasks.Task<CalraTec.GetReactionsResponse> GetReactionsAsync(CalraTec.GetReactionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionFullInfo", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionFullInfoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetReactionFullInfoResponse GetReactionFullInfo(CalraTec.GetReactionFullInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionFullInfo", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionFullInfoResponse")]
        System.Threading.Tasks.Task<CalraTec.GetReactionFullInfoResponse> GetReactionFullInfoAsync(CalraTec.GetReactionFullInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesOfReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesOfReactionActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetEmployeesOfReactionActionResponse GetEmployeesOfReactionAction(CalraTec.GetEmployeesOfReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesOfReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesOfReactionActionResponse")]
        System.Threading.Tasks.Task<CalraTec.GetEmployeesOfReactionActionResponse> GetEmployeesOfReactionActionAsync(CalraTec.GetEmployeesOfReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeeGroupsOfReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeeGroupsOfReactionActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetEmployeeGroupsOfReactionActionResponse GetEmployeeGroupsOfReactionAction(CalraTec.GetEmployeeGroupsOfReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeeGroupsOfReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeeGroupsOfReactionActionResponse")]
        System.Threading.Tasks.Task<CalraTec.GetEmployeeGroupsOfReactionActionResponse> GetEmployeeGroupsOfReactionActionAsync(CalraTec.GetEmployeeGroupsOfReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionSendSMSAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionSendSMSActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetReactionSendSMSActionResponse GetReactionSendSMSAction(CalraTec.GetReactionSendSMSActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionSendSMSAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionSendSMSActionResponse")]
        System.Threading.Tasks.Task<CalraTec.GetReactionSendSMSActionResponse> GetReactionSendSMSActionAsync(CalraTec.GetReactionSendSMSActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionSendEmailAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionSendEmailActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetReactionSendEmailActionResponse GetReactionSendEmailAction(CalraTec.GetReactionSendEmailActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionSendEmailAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionSendEmailActionResponse")]
        System.Threading.Tasks.Task<CalraTec.GetReactionSendEmailActionResponse> GetReactionSendEmailActionAsync(CalraTec.GetReactionSendEmailActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionExecuteProgramAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionExecuteProgramActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetReactionExecuteProgramActionResponse GetReactionExecuteProgramAction(CalraTec.GetReactionExecuteProgramActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionExecuteProgramAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionExecuteProgramActionResponse")]
        System.Threading.Tasks.Task<CalraTec.GetReactionExecuteProgramActionResponse> GetReactionExecuteProgramActionAsync(CalraTec.GetReactionExecuteProgramActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionRecordVideoAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionRecordVideoActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetReactionRecordVideoActionResponse GetReactionRecordVideoAction(CalraTec.GetReactionRecordVideoActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionRecordVideoAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReactionRecordVideoActionResponse")]
        System.Threading.Tasks.Task<CalraTec.GetReactionRecordVideoActionResponse> GetReactionRecordVideoActionAsync(CalraTec.GetReactionRecordVideoActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReports", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReportsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetReportsResponse GetReports(CalraTec.GetReportsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetReports", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetReportsResponse")]
        System.Threading.Tasks.Task<CalraTec.GetReportsResponse> GetReportsAsync(CalraTec.GetReportsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetDriversOfReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetDriversOfReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetDriversOfReportParametersResponse GetDriversOfReportParameters(CalraTec.GetDriversOfReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetDriversOfReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetDriversOfReportParametersResponse")]
        System.Threading.Tasks.Task<CalraTec.GetDriversOfReportParametersResponse> GetDriversOfReportParametersAsync(CalraTec.GetDriversOfReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetLogMessageSubtypesOfReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetLogMessageSubtypesOfReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetLogMessageSubtypesOfReportParametersResponse GetLogMessageSubtypesOfReportParameters(CalraTec.GetLogMessageSubtypesOfReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetLogMessageSubtypesOfReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetLogMessageSubtypesOfReportParametersResponse")]
        System.Threading.Tasks.Task<CalraTec.GetLogMessageSubtypesOfReportParametersResponse> GetLogMessageSubtypesOfReportParametersAsync(CalraTec.GetLogMessageSubtypesOfReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesOfReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkService/GetEmployeesOfReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetEmployeesOfReportParametersResponse GetEmployeesOfReportParameters(CalraTec.GetEmployeesOfReportParametersRequest request);
    }
}
