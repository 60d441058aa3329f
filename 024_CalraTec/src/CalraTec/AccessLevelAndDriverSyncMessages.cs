using System.ServiceModel;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;

namespace CalraTec
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "AddAccessLevelsToEmployeeForce", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddAccessLevelsToEmployeeForceRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string employeeID;

        [XmlArrayItemAttribute(Namespace = "http://schemas.datacontract.org/2004/07/System")]
        [XmlArray(IsNullable = true)]
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo;

        public AddAccessLevelsToEmployeeForceRequest()
        {
        }

        public AddAccessLevelsToEmployeeForceRequest(string employeeID, TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo)
        {
            this.employeeID = employeeID;
            this.accessLevelInfo = accessLevelInfo;
        }
    }
    #region
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "AddAccessLevelsToEmployeeForceResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddAccessLevelsToEmployeeForceResponse
    {

        public AddAccessLevelsToEmployeeForceResponse()
        {
        }
    }
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "RemoveAccessLevelFromEmployee", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class RemoveAccessLevelFromEmployeeRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string employeeID;

        [XmlArrayItemAttribute("guid", Namespace = "http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable = false)]
        [XmlArray(IsNullable = true)]
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public string[] accessLevelIDs;

        public RemoveAccessLevelFromEmployeeRequest()
        {
        }

        public RemoveAccessLevelFromEmployeeRequest(string employeeID, string[] accessLevelIDs)
        {
            this.employeeID = employeeID;
            this.accessLevelIDs = accessLevelIDs;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "RemoveAccessLevelFromEmployeeResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class RemoveAccessLevelFromEmployeeResponse
    {

        public RemoveAccessLevelFromEmployeeResponse()
        {
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "RemoveAccessLevelFromEmployeeGroup", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class RemoveAccessLevelFromEmployeeGroupRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string employeeGroupID;

        [XmlArray(IsNullable = true)]
        [XmlArrayItemAttribute("guid", Namespace = "http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable = false)]
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public string[] accessLevelIDs;

        public RemoveAccessLevelFromEmployeeGroupRequest()
        {
        }

        public RemoveAccessLevelFromEmployeeGroupRequest(string employeeGroupID, string[] accessLevelIDs)
        {
            this.employeeGroupID = employeeGroupID;
            this.accessLevelIDs = accessLevelIDs;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "RemoveAccessLevelFromEmployeeGroupResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class RemoveAccessLevelFromEmployeeGroupResponse
    {

        public RemoveAccessLevelFromEmployeeGroupResponse()
        {
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetAccessLevelsByEmployeeID", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAccessLevelsByEmployeeIDRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string employeeID;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public int pageNumber;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        public int pageSize;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        public AccessLevelSortedColumn sortedColumn;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 4)]
        public SortOrder sortOrder;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 5)]
        public AccessLevelsOwner accessLevelsOwner;

        public GetAccessLevelsByEmployeeIDRequest()
        {
        }

        public GetAccessLevelsByEmployeeIDRequest(string employeeID, int pageNumber, int pageSize, AccessLevelSortedColumn sortedColumn, SortOrder sortOrder, AccessLevelsOwner accessLevelsOwner)
        {
            this.employeeID = employeeID;
            this.pageNumber = pageNumber;
            this.pageSize = pageSize;
            this.sortedColumn = sortedColumn;
            this.sortOrder = sortOrder;
            this.accessLevelsOwner = accessLevelsOwner;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetAccessLevelsByEmployeeIDResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAccessLevelsByEmployeeIDResponse
    {

        [XmlElement(IsNullable = true)]
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public LAccessLevelsData GetAccessLevelsByEmployeeIDResult;

        public GetAccessLevelsByEmployeeIDResponse()
        {
        }

        public GetAccessLevelsByEmployeeIDResponse(LAccessLevelsData GetAccessLevelsByEmployeeIDResult)
        {
            this.GetAccessLevelsByEmployeeIDResult = GetAccessLevelsByEmployeeIDResult;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetAccessLevelsByEmployeeIDIncludeRemovedEmployees", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string employeeID;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public int pageNumber;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        public int pageSize;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        public AccessLevelSortedColumn sortedColumn;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 4)]
        public SortOrder sortOrder;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 5)]
        public AccessLevelsOwner accessLevelsOwner;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 6)]
        public bool includeRemovedEmployees;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 7)]
        public bool ignoreRights;

        public GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesRequest()
        {
        }

        public GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesRequest(string employeeID, int pageNumber, int pageSize, AccessLevelSortedColumn sortedColumn, SortOrder sortOrder, AccessLevelsOwner accessLevelsOwner, bool includeRemovedEmployees, bool ignoreRights)
        {
            this.employeeID = employeeID;
            this.pageNumber = pageNumber;
            this.pageSize = pageSize;
            this.sortedColumn = sortedColumn;
            this.sortOrder = sortOrder;
            this.accessLevelsOwner = accessLevelsOwner;
            this.includeRemovedEmployees = includeRemovedEmployees;
            this.ignoreRights = ignoreRights;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResponse
    {

        [XmlElement(IsNullable = true)]
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public LAccessLevelsData GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResult;

        public GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResponse()
        {
        }

        public GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResponse(LAccessLevelsData GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResult)
        {
            this.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResult = GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResult;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetAccessLevelsByDriverID", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAccessLevelsByDriverIDRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string driverID;

        public GetAccessLevelsByDriverIDRequest()
        {
        }

        public GetAccessLevelsByDriverIDRequest(string driverID)
        {
            this.driverID = driverID;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetAccessLevelsByDriverIDResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAccessLevelsByDriverIDResponse
    {

        [XmlArray(IsNullable = true)]
        [XmlArrayItemAttribute(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.AccessLevels")]
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public AcsAccessLevelSimpleInfo[] GetAccessLevelsByDriverIDResult;

        public GetAccessLevelsByDriverIDResponse()
        {
        }

        public GetAccessLevelsByDriverIDResponse(AcsAccessLevelSimpleInfo[] GetAccessLevelsByDriverIDResult)
        {
            this.GetAccessLevelsByDriverIDResult = GetAccessLevelsByDriverIDResult;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetBiometricPermissions", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetBiometricPermissionsRequest
    {

        public GetBiometricPermissionsRequest()
        {
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetBiometricPermissionsResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetBiometricPermissionsResponse
    {

        [XmlArray(IsNullable = true)]
        [XmlArrayItemAttribute(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.StorageState")]
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public CardTypeBiometricPermission[] GetBiometricPermissionsResult;

        public GetBiometricPermissionsResponse()
        {
        }

        public GetBiometricPermissionsResponse(CardTypeBiometricPermission[] GetBiometricPermissionsResult)
        {
            this.GetBiometricPermissionsResult = GetBiometricPermissionsResult;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetAccessLevelsByEmployeeGroupID", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAccessLevelsByEmployeeGroupIDRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string employeeGroupID;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public int pageNumber;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        public int pageSize;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        public AccessLevelSortedColumn sortedColumn;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 4)]
        public SortOrder sortOrder;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 5)]
        public AccessLevelsOwner accessLevelsOwner;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 6)]
        public bool showRemoved;

        public GetAccessLevelsByEmployeeGroupIDRequest()
        {
        }

        public GetAccessLevelsByEmployeeGroupIDRequest(string employeeGroupID, int pageNumber, int pageSize, AccessLevelSortedColumn sortedColumn, SortOrder sortOrder, AccessLevelsOwner accessLevelsOwner, bool showRemoved)
        {
            this.employeeGroupID = employeeGroupID;
            this.pageNumber = pageNumber;
            this.pageSize = pageSize;
            this.sortedColumn = sortedColumn;
            this.sortOrder = sortOrder;
            this.accessLevelsOwner = accessLevelsOwner;
            this.showRemoved = showRemoved;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetAccessLevelsByEmployeeGroupIDResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAccessLevelsByEmployeeGroupIDResponse
    {

        [XmlElement(IsNullable = true)]
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public LAccessLevelsData GetAccessLevelsByEmployeeGroupIDResult;

        public GetAccessLevelsByEmployeeGroupIDResponse()
        {
        }

        public GetAccessLevelsByEmployeeGroupIDResponse(LAccessLevelsData GetAccessLevelsByEmployeeGroupIDResult)
        {
            this.GetAccessLevelsByEmployeeGroupIDResult = GetAccessLevelsByEmployeeGroupIDResult;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetAllAccessLevelsByEmployeeGroupID", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAllAccessLevelsByEmployeeGroupIDRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string employeeGroupID;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public int pageNumber;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        public int pageSize;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        public AccessLevelSortedColumn sortedColumn;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 4)]
        public SortOrder sortOrder;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 5)]
        public AccessLevelsOwner accessLevelsOwner;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 6)]
        public bool isShowRemoved;

        public GetAllAccessLevelsByEmployeeGroupIDRequest()
        {
        }

        public GetAllAccessLevelsByEmployeeGroupIDRequest(string employeeGroupID, int pageNumber, int pageSize, AccessLevelSortedColumn sortedColumn, SortOrder sortOrder, AccessLevelsOwner accessLevelsOwner, bool isShowRemoved)
        {
            this.employeeGroupID = employeeGroupID;
            this.pageNumber = pageNumber;
            this.pageSize = pageSize;
            this.sortedColumn = sortedColumn;
            this.sortOrder = sortOrder;
            this.accessLevelsOwner = accessLevelsOwner;
            this.isShowRemoved = isShowRemoved;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetAllAccessLevelsByEmployeeGroupIDResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetAllAccessLevelsByEmployeeGroupIDResponse
    {

        [XmlElement(IsNullable = true)]
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public LAccessLevelsData GetAllAccessLevelsByEmployeeGroupIDResult;

        public GetAllAccessLevelsByEmployeeGroupIDResponse()
        {
        }

        public GetAllAccessLevelsByEmployeeGroupIDResponse(LAccessLevelsData GetAllAccessLevelsByEmployeeGroupIDResult)
        {
            this.GetAllAccessLevelsByEmployeeGroupIDResult = GetAllAccessLevelsByEmployeeGroupIDResult;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetKeysChanges", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetKeysChangesRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string idDriver;

        public GetKeysChangesRequest()
        {
        }

        public GetKeysChangesRequest(string idDriver)
        {
            this.idDriver = idDriver;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "GetKeysChangesResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetKeysChangesResponse
    {

        [XmlElement(IsNullable = true)]
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public LChangedKeys GetKeysChangesResult;

        public GetKeysChangesResponse()
        {
        }

        public GetKeysChangesResponse(LChangedKeys GetKeysChangesResult)
        {
            this.GetKeysChangesResult = GetKeysChangesResult;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "ProcessOnChangeDriver", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class ProcessOnChangeDriverRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string driverID;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string driverType;

        public ProcessOnChangeDriverRequest()
        {
        }

        public ProcessOnChangeDriverRequest(string driverID, string driverType)
        {
            this.driverID = driverID;
            this.driverType = driverType;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "ProcessOnChangeDriverResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class ProcessOnChangeDriverResponse
    {

        public ProcessOnChangeDriverResponse()
        {
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "ProcessSyncDriver", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class ProcessSyncDriverRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string processDriverID;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public string connectionId;

        [XmlArray(IsNullable = true)]
        [XmlArrayItemAttribute("guid", Namespace = "http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable = false)]
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        public string[] driverIDs;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        public ProcessingData processingData;

        public ProcessSyncDriverRequest()
        {
        }

        public ProcessSyncDriverRequest(string processDriverID, string connectionId, string[] driverIDs, ProcessingData processingData)
        {
            this.processDriverID = processDriverID;
            this.connectionId = connectionId;
            this.driverIDs = driverIDs;
            this.processingData = processingData;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "ProcessSyncDriverResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class ProcessSyncDriverResponse
    {

        public ProcessSyncDriverResponse()
        {
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "ProcessSyncDriverLight", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class ProcessSyncDriverLightRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string processDriverID;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public string connectionId;

        [XmlArray(IsNullable = true)]
        [XmlArrayItemAttribute("guid", Namespace = "http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable = false)]
        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        public string[] driverIDs;

        public ProcessSyncDriverLightRequest()
        {
        }

        public ProcessSyncDriverLightRequest(string processDriverID, string connectionId, string[] driverIDs)
        {
            this.processDriverID = processDriverID;
            this.connectionId = connectionId;
            this.driverIDs = driverIDs;
        }
    }

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName = "ProcessSyncDriverLightResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class ProcessSyncDriverLightResponse
    {

        public ProcessSyncDriverLightResponse()
        {
        }
    }
    #endregion
}
