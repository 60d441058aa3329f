namespace CalraTec {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeeGroupsForAlcoGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetEmployeeGroupsForAlcoGroupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entit" +
            "y.ACS.AlcoGroup")]
        [System.Xml.Serialization.XmlArray(IsNullable=true)]
        public CalraTec.EmployeeGroupForAlcoGroupFull[] GetEmployeeGroupsForAlcoGroupResult;
        
        public GetEmployeeGroupsForAlcoGroupResponse() {
        }
        
        public GetEmployeeGroupsForAlcoGroupResponse(CalraTec.EmployeeGroupForAlcoGroupFull[] GetEmployeeGroupsForAlcoGroupResult) {
            this.GetEmployeeGroupsForAlcoGroupResult = GetEmployeeGroupsForAlcoGroupResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsAccessPointDrivers", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetAcsAccessPointDriversRequest {
        
        public GetAcsAccessPointDriversRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsAccessPointDriversResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetAcsAccessPointDriversResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entit" +
            "y.ACS.AccessLevels.AcsAccesPoints")]
        [System.Xml.Serialization.XmlArray(IsNullable=true)]
        public CalraTec.AcsAccessPointDriverInfo[] GetAcsAccessPointDriversResult;
        
        public GetAcsAccessPointDriversResponse() {
        }
        
        public GetAcsAccessPointDriversResponse(CalraTec.AcsAccessPointDriverInfo[] GetAcsAccessPointDriversResult) {
            this.GetAcsAccessPointDriversResult = GetAcsAccessPointDriversResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsAccessPoints", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetAcsAccessPointsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string accessLevelId;
        
        public GetAcsAccessPointsRequest() {
        }
        
        public GetAcsAccessPointsRequest(string accessLevelId) {
            this.accessLevelId = accessLevelId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAcsAccessPointsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetAcsAccessPointsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entit" +
            "y.ACS.AccessLevels.AcsAccesPoints")]
        [System.Xml.Serialization.XmlArray(IsNullable=true)]
        public CalraTec.AcsAccessPointSlimInfo[] GetAcsAccessPointsResult;
        
        public GetAcsAccessPointsResponse() {
        }
        
        public GetAcsAccessPointsResponse(CalraTec.AcsAccessPointSlimInfo[] GetAcsAccessPointsResult) {
            this.GetAcsAccessPointsResult = GetAcsAccessPointsResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GeFilteredtDrivers", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GeFilteredtDriversRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string searchString;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public int pageSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public CalraTec.AccessPointSortType sortType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public CalraTec.SortOrder sortOrder;
        
        public GeFilteredtDriversRequest() {
        }
        
        public GeFilteredtDriversRequest(string searchString, int pageNumber, int pageSize, CalraTec.AccessPointSortType sortType, CalraTec.SortOrder sortOrder) {
            this.searchString = searchString;
            this.pageNumber = pageNumber;
            this.pageSize = pageSize;
            this.sortType = sortType;
            this.sortOrder = sortOrder;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GeFilteredtDriversResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GeFilteredtDriversResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.AccessPointData GeFilteredtDriversResult;
        
        public GeFilteredtDriversResponse() {
        }
        
        public GeFilteredtDriversResponse(CalraTec.AccessPointData GeFilteredtDriversResult) {
            this.GeFilteredtDriversResult = GeFilteredtDriversResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkZonesByDriverID", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkZonesByDriverIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string driverID;
        
        public GetWorkZonesByDriverIDRequest() {
        }
        
        public GetWorkZonesByDriverIDRequest(string driverID) {
            this.driverID = driverID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkZonesByDriverIDResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkZonesByDriverIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entit" +
            "y.TimeTracking")]
        [System.Xml.Serialization.XmlArray(IsNullable=true)]
        public CalraTec.WorkZoneSlimInfo[] GetWorkZonesByDriverIDResult;
        
        public GetWorkZonesByDriverIDResponse() {
        }
        
        public GetWorkZonesByDriverIDResponse(CalraTec.WorkZoneSlimInfo[] GetWorkZonesByDriverIDResult) {
            this.GetWorkZonesByDriverIDResult = GetWorkZonesByDriverIDResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkZonesByEmployeeID", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkZonesByEmployeeIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public int pageSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public CalraTec.WorkZoneSortedColumn sortedColumn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public CalraTec.SortOrder sortOrder;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public CalraTec.WorkZonesOwner workZonesOwner;
        
        public GetWorkZonesByEmployeeIDRequest() {
        }
        
        public GetWorkZonesByEmployeeIDRequest(string employeeID, int pageNumber, int pageSize, CalraTec.WorkZoneSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.WorkZonesOwner workZonesOwner) {
            this.employeeID = employeeID;
            this.pageNumber = pageNumber;
            this.pageSize = pageSize;
            this.sortedColumn = sortedColumn;
            this.sortOrder = sortOrder;
            this.workZonesOwner = workZonesOwner;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkZonesByEmployeeIDResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkZonesByEmployeeIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CalraTec.WorkZonesData GetWorkZonesByEmployeeIDResult;
        
        public GetWorkZonesByEmployeeIDResponse() {
        }
        
        public GetWorkZonesByEmployeeIDResponse(CalraTec.WorkZonesData GetWorkZonesByEmployeeIDResult) {
            this.GetWorkZonesByEmployeeIDResult = GetWorkZonesByEmployeeIDResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkZonesByEmployeeIDIncludeRemovedEmployees", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkZonesByEmployeeIDIncludeRemovedEmployeesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public int pageSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public CalraTec.WorkZoneSortedColumn sortedColumn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public CalraTec.SortOrder sortOrder;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public CalraTec.WorkZonesOwner workZonesOwner;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=6)]
        public bool includeRemovedEmployees;
        
        public GetWorkZonesByEmployeeIDIncludeRemovedEmployeesRequest() {
        }
        
        public GetWorkZonesByEmployeeIDIncludeRemovedEmployeesRequest(string employeeID, int pageNumber, int pageSize, CalraTec.WorkZoneSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.WorkZonesOwner workZonesOwner, bool includeRemovedEmployees) {
            this.employeeID = employeeID;
            this.pageNumber = pageNumber;
            this.pageSize = pageSize;
            this.sortedColumn = sortedColumn;
            this.sortOrder = sortOrder;
            this.workZonesOwner = workZonesOwner;
            this.includeRemovedEmployees = includeRemovedEmployees;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkZonesByEmployeeIDIncludeRemovedEmployeesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkZonesByEmployeeIDIncludeRemovedEmployeesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CalraTec.WorkZonesData GetWorkZonesByEmployeeIDIncludeRemovedEmployeesResult;
        
        public GetWorkZonesByEmployeeIDIncludeRemovedEmployeesResponse() {
        }
        
        public GetWorkZonesByEmployeeIDIncludeRemovedEmployeesResponse(CalraTec.WorkZonesData GetWorkZonesByEmployeeIDIncludeRemovedEmployeesResult) {
            this.GetWorkZonesByEmployeeIDIncludeRemovedEmployeesResult = GetWorkZonesByEmployeeIDIncludeRemovedEmployeesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkZonesByEmployeeGroupID", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkZonesByEmployeeGroupIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeGroupID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public int pageSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public CalraTec.WorkZoneSortedColumn sortedColumn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public CalraTec.SortOrder sortOrder;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public CalraTec.WorkZonesOwner workZonessOwner;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=6)]
        public bool isShowRemoved;
        
        public GetWorkZonesByEmployeeGroupIDRequest() {
        }
        
        public GetWorkZonesByEmployeeGroupIDRequest(string employeeGroupID, int pageNumber, int pageSize, CalraTec.WorkZoneSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.WorkZonesOwner workZonessOwner, bool isShowRemoved) {
            this.employeeGroupID = employeeGroupID;
            this.pageNumber = pageNumber;
            this.pageSize = pageSize;
            this.sortedColumn = sortedColumn;
            this.sortOrder = sortOrder;
            this.workZonessOwner = workZonessOwner;
            this.isShowRemoved = isShowRemoved;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkZonesByEmployeeGroupIDResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkZonesByEmployeeGroupIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CalraTec.WorkZonesData GetWorkZonesByEmployeeGroupIDResult;
        
        public GetWorkZonesByEmployeeGroupIDResponse() {
        }
        
        public GetWorkZonesByEmployeeGroupIDResponse(CalraTec.WorkZonesData GetWorkZonesByEmployeeGroupIDResult) {
            this.GetWorkZonesByEmployeeGroupIDResult = GetWorkZonesByEmployeeGroupIDResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkSchedulesByEmployeeID", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkSchedulesByEmployeeIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public int pageSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public CalraTec.WorkScheduleSortedColumn sortedColumn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public CalraTec.SortOrder sortOrder;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public CalraTec.WorkSchedulesOwner workSchedulesOwner;
        
        public GetWorkSchedulesByEmployeeIDRequest() {
        }
        
        public GetWorkSchedulesByEmployeeIDRequest(string employeeID, int pageNumber, int pageSize, CalraTec.WorkScheduleSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.WorkSchedulesOwner workSchedulesOwner) {
            this.employeeID = employeeID;
            this.pageNumber = pageNumber;
            this.pageSize = pageSize;
            this.sortedColumn = sortedColumn;
            this.sortOrder = sortOrder;
            this.workSchedulesOwner = workSchedulesOwner;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkSchedulesByEmployeeIDResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkSchedulesByEmployeeIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CalraTec.WorkSchedulesData GetWorkSchedulesByEmployeeIDResult;
        
        public GetWorkSchedulesByEmployeeIDResponse() {
        }
        
        public GetWorkSchedulesByEmployeeIDResponse(CalraTec.WorkSchedulesData GetWorkSchedulesByEmployeeIDResult) {
            this.GetWorkSchedulesByEmployeeIDResult = GetWorkSchedulesByEmployeeIDResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkSchedulesByEmployeeIDIncludeRemovedEmployees", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkSchedulesByEmployeeIDIncludeRemovedEmployeesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public int pageSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public CalraTec.WorkScheduleSortedColumn sortedColumn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public CalraTec.SortOrder sortOrder;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public CalraTec.WorkSchedulesOwner workSchedulesOwner;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=6)]
        public bool includeRemovedEmployees;
        
        public GetWorkSchedulesByEmployeeIDIncludeRemovedEmployeesRequest() {
        }
        
        public GetWorkSchedulesByEmployeeIDIncludeRemovedEmployeesRequest(string employeeID, int pageNumber, int pageSize, CalraTec.WorkScheduleSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.WorkSchedulesOwner workSchedulesOwner, bool includeRemovedEmployees) {
            this.employeeID = employeeID;
            this.pageNumber = pageNumber;
            this.pageSize = pageSize;
            this.sortedColumn = sortedColumn;
            this.sortOrder = sortOrder;
            this.workSchedulesOwner = workSchedulesOwner;
            this.includeRemovedEmployees = includeRemovedEmployees;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkSchedulesByEmployeeIDIncludeRemovedEmployeesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkSchedulesByEmployeeIDIncludeRemovedEmployeesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CalraTec.WorkSchedulesData GetWorkSchedulesByEmployeeIDIncludeRemovedEmployeesResult;
        
        public GetWorkSchedulesByEmployeeIDIncludeRemovedEmployeesResponse() {
        }
        
        public GetWorkSchedulesByEmployeeIDIncludeRemovedEmployeesResponse(CalraTec.WorkSchedulesData GetWorkSchedulesByEmployeeIDIncludeRemovedEmployeesResult) {
            this.GetWorkSchedulesByEmployeeIDIncludeRemovedEmployeesResult = GetWorkSchedulesByEmployeeIDIncludeRemovedEmployeesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkSchedulesByEmployeeGroupID", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkSchedulesByEmployeeGroupIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeGroupID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int pageNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public int pageSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public CalraTec.WorkScheduleSortedColumn sortedColumn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public CalraTec.SortOrder sortOrder;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public CalraTec.WorkSchedulesOwner workSchedulesOwner;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=6)]
        public bool isShowRemoved;
        
        public GetWorkSchedulesByEmployeeGroupIDRequest() {
        }
        
        public GetWorkSchedulesByEmployeeGroupIDRequest(string employeeGroupID, int pageNumber, int pageSize, CalraTec.WorkScheduleSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.WorkSchedulesOwner workSchedulesOwner, bool isShowRemoved) {
            this.employeeGroupID = employeeGroupID;
            this.pageNumber = pageNumber;
            this.pageSize = pageSize;
            this.sortedColumn = sortedColumn;
            this.sortOrder = sortOrder;
            this.workSchedulesOwner = workSchedulesOwner;
            this.isShowRemoved = isShowRemoved;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkSchedulesByEmployeeGroupIDResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class GetWorkSchedulesByEmployeeGroupIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CalraTec.WorkSchedulesData GetWorkSchedulesByEmployeeGroupIDResult;
        
        public GetWorkSchedulesByEmployeeGroupIDResponse() {
        }
        
        public GetWorkSchedulesByEmployeeGroupIDResponse(CalraTec.WorkSchedulesData GetWorkSchedulesByEmployeeGroupIDResult) {
            this.GetWorkSchedulesByEmployeeGroupIDResult = GetWorkSchedulesByEmployeeGroupIDResult;
        }
    }
}
