namespace CalraTec {
    
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomizableDaysChanges", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class GetCustomizableDaysChangesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public string driverID;
        
        public GetCustomizableDaysChangesRequest() {
        }
        
        public GetCustomizableDaysChangesRequest(string driverID) {
            this.driverID = driverID;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomizableDaysChangesResponse", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class GetCustomizableDaysChangesResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public LChangedCustomizableDays GetCustomizableDaysChangesResult;
        
        public GetCustomizableDaysChangesResponse() {
        }
        
        public GetCustomizableDaysChangesResponse(LChangedCustomizableDays GetCustomizableDaysChangesResult) {
            this.GetCustomizableDaysChangesResult = GetCustomizableDaysChangesResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDeviceDrivers", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class UpdateDeviceDriversRequest {
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.Net.Services.En" +
            "tities")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public DeviceDriverInfo[] driversTreeInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public bool ignoreInvalidProps;
        
        public UpdateDeviceDriversRequest() {
        }
        
        public UpdateDeviceDriversRequest(DeviceDriverInfo[] driversTreeInfo, bool ignoreInvalidProps) {
            this.driversTreeInfo = driversTreeInfo;
            this.ignoreInvalidProps = ignoreInvalidProps;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDeviceDriversResponse", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class UpdateDeviceDriversResponse {
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.Net.Services.En" +
            "tities")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public DeviceDriverInfo[] UpdateDeviceDriversResult;
        
        public UpdateDeviceDriversResponse() {
        }
        
        public UpdateDeviceDriversResponse(DeviceDriverInfo[] UpdateDeviceDriversResult) {
            this.UpdateDeviceDriversResult = UpdateDeviceDriversResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkplace", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class AddWorkplaceRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public WorkplaceSaveData data;
        
        public AddWorkplaceRequest() {
        }
        
        public AddWorkplaceRequest(WorkplaceSaveData data) {
            this.data = data;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkplaceResponse", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class AddWorkplaceResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public WorkplaceInfo AddWorkplaceResult;
        
        public AddWorkplaceResponse() {
        }
        
        public AddWorkplaceResponse(WorkplaceInfo AddWorkplaceResult) {
            this.AddWorkplaceResult = AddWorkplaceResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveWorkplace", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class SaveWorkplaceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public string id;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public WorkplaceSaveData data;
        
        public SaveWorkplaceRequest() {
        }
        
        public SaveWorkplaceRequest(string id, WorkplaceSaveData data) {
            this.id = id;
            this.data = data;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkplaceModule", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class AddWorkplaceModuleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public string workplaceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public WorkplaceModuleType moduleType;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=2)]
        public WorkplaceModuleSaveData data;
        
        public AddWorkplaceModuleRequest() {
        }
        
        public AddWorkplaceModuleRequest(string workplaceId, WorkplaceModuleType moduleType, WorkplaceModuleSaveData data) {
            this.workplaceId = workplaceId;
            this.moduleType = moduleType;
            this.data = data;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkplaceModuleResponse", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class AddWorkplaceModuleResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public WorkplaceModuleInfo AddWorkplaceModuleResult;
        
        public AddWorkplaceModuleResponse() {
        }
        
        public AddWorkplaceModuleResponse(WorkplaceModuleInfo AddWorkplaceModuleResult) {
            this.AddWorkplaceModuleResult = AddWorkplaceModuleResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveWorkplaceModule", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class SaveWorkplaceModuleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public string id;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public WorkplaceModuleSaveData data;
        
        public SaveWorkplaceModuleRequest() {
        }
        
        public SaveWorkplaceModuleRequest(string id, WorkplaceModuleSaveData data) {
            this.id = id;
            this.data = data;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveWorkplaceModuleResponse", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class SaveWorkplaceModuleResponse {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddRootMap", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class AddRootMapRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public string mapsWorkplaceModuleId;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public MapSaveData data;
        
        public AddRootMapRequest() {
        }
        
        public AddRootMapRequest(string mapsWorkplaceModuleId, MapSaveData data) {
            this.mapsWorkplaceModuleId = mapsWorkplaceModuleId;
            this.data = data;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddMap", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class AddMapRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public string rootMapId;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public MapSaveData data;
        
        public AddMapRequest() {
        }
        
        public AddMapRequest(string rootMapId, MapSaveData data) {
            this.rootMapId = rootMapId;
            this.data = data;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddMapResponse", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class AddMapResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public MapInfo AddMapResult;
        
        public AddMapResponse() {
        }
        
        public AddMapResponse(MapInfo AddMapResult) {
            this.AddMapResult = AddMapResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveMap", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class SaveMapRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public string id;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public MapSaveData data;
        
        public SaveMapRequest() {
        }
        
        public SaveMapRequest(string id, MapSaveData data) {
            this.id = id;
            this.data = data;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveMapResponse", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class SaveMapResponse {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetMapImage", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class SetMapImageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public string mapId;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public byte[] image;
        
        public SetMapImageRequest() {
        }
        
        public SetMapImageRequest(string mapId, byte[] image) {
            this.mapId = mapId;
            this.image = image;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddDriverFigureToMap", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class AddDriverFigureToMapRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public string mapId;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public DriverFigureSaveData data;
        
        public AddDriverFigureToMapRequest() {
        }
        
        public AddDriverFigureToMapRequest(string mapId, DriverFigureSaveData data) {
            this.mapId = mapId;
            this.data = data;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddDriverFigureToMapResponse", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class AddDriverFigureToMapResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public DriverFigureInfo AddDriverFigureToMapResult;
        
        public AddDriverFigureToMapResponse() {
        }
        
        public AddDriverFigureToMapResponse(DriverFigureInfo AddDriverFigureToMapResult) {
            this.AddDriverFigureToMapResult = AddDriverFigureToMapResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDriverFigureOnTheMap", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class UpdateDriverFigureOnTheMapRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public string driverFigureId;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public DriverFigureSaveData data;
        
        public UpdateDriverFigureOnTheMapRequest() {
        }
        
        public UpdateDriverFigureOnTheMapRequest(string driverFigureId, DriverFigureSaveData data) {
            this.driverFigureId = driverFigureId;
            this.data = data;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAcsConfiguratorSettingsByWorkplaceModule", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class SetAcsConfiguratorSettingsByWorkplaceModuleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public string id;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public AcsConfiguratorSaveData data;
        
        public SetAcsConfiguratorSettingsByWorkplaceModuleRequest() {
        }
        
        public SetAcsConfiguratorSettingsByWorkplaceModuleRequest(string id, AcsConfiguratorSaveData data) {
            this.id = id;
            this.data = data;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAcsConfiguratorSettingsByWorkplaceModuleResponse", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class SetAcsConfiguratorSettingsByWorkplaceModuleResponse {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReportingServicesUrlResponse", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class GetReportingServicesUrlResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public ReportingServicesData GetReportingServicesUrlResult;
        
        public GetReportingServicesUrlResponse() {
        }
        
        public GetReportingServicesUrlResponse(ReportingServicesData GetReportingServicesUrlResult) {
            this.GetReportingServicesUrlResult = GetReportingServicesUrlResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetIncidentTypeToReportParameters", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class SetIncidentTypeToReportParametersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public string reportId;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public string[] incidentTypeIds;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=2)]
        public bool isImportant;
        
        public SetIncidentTypeToReportParametersRequest() {
        }
        
        public SetIncidentTypeToReportParametersRequest(string reportId, string[] incidentTypeIds, bool isImportant) {
            this.reportId = reportId;
            this.incidentTypeIds = incidentTypeIds;
            this.isImportant = isImportant;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetIncidentTypeToReportParametersResponse", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class SetIncidentTypeToReportParametersResponse {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetBranchToReportParametersResponse", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class SetBranchToReportParametersResponse {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncidentArchiveReport", WrapperNamespace="http://www.tortevel.ru", IsWrapped=true)]
    public class GetIncidentArchiveReportRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=0)]
        public System.DateTime begin;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tortevel.ru", Order=1)]
        public System.DateTime end;
        
        public GetIncidentArchiveReportRequest() {
        }
        
        public GetIncidentArchiveReportRequest(System.DateTime begin, System.DateTime end) {
            this.begin = begin;
            this.end = end;
        }
    }
}
