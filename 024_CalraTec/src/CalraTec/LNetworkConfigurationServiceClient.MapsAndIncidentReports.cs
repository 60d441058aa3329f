/*
 * Wraps a WCF channel to the network configuration service, covering workplace modules, maps and
 * driver figures on maps, access-control configurator settings, report parameters and files, and
 * employee work schedules and work zones. Most operations come in pairs: an explicit interface
 * member that hands a request message object straight to base.Channel, and a public overload that
 * builds that message from plain arguments and calls the explicit member through an interface
 * cast. Synchronous overloads with a result read the single Result property off the response,
 * while asynchronous overloads return the response-message task unchanged. Remove and SetUse
 * operations skip message objects and pass their arguments to the channel directly. The members
 * here keep no state of their own; each call goes through the channel that ClientBase supplies.
 */
namespace CalraTec {
    using System.ServiceModel;
    
    
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<CalraTec.ILNetworkConfigurationService>, CalraTec.ILNetworkConfigurationService {
        
        /// <summary>
        /// Explicit implementation, reachable only through an ILNetworkConfigurationService
        /// reference; it forwards the message object as is, and the EditorBrowsable Advanced
        /// attribute hides it from default IntelliSense listings so callers reach for the public
        /// overload instead.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task< CalraTec.SaveWorkplaceModuleResponse> CalraTec.ILNetworkConfigurationService.SaveWorkplaceModuleAsync(CalraTec.SaveWorkplaceModuleRequest request) {
            return base.Channel.SaveWorkplaceModuleAsync(request);
        }
        
        /// <summary>
        /// Builds the request from its two arguments and returns the channel's task; awaiting it
        /// yields the SaveWorkplaceModuleResponse message itself, not a value unwrapped from it.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveWorkplaceModuleResponse> SaveWorkplaceModuleAsync(string id, CalraTec.WorkplaceModuleSaveData data) {
            // Arguments are copied into the message without any checks, so a null id or data is
            // sent on exactly as given.
            CalraTec.SaveWorkplaceModuleRequest inValue = new CalraTec.SaveWorkplaceModuleRequest();
            inValue.id = id;
            inValue.data = data;
            // The cast routes the call into the explicit member above; without it the compiler
            // finds no public method that accepts a SaveWorkplaceModuleRequest.
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveWorkplaceModuleAsync(inValue);
        }
        
        /// <summary>
        /// Removal passes the bare id straight to the channel, so there is no request or response
        /// message type for it and nothing comes back to the caller.
        /// </summary>
        public void RemoveWorkplaceModule(string id) {
            base.Channel.RemoveWorkplaceModule(id);
        }

        /// <summary>
        /// The returned Task carries no value; awaiting it only tells the caller that the channel
        /// call has completed.
        /// </summary>
        public System.Threading.Tasks.Task RemoveWorkplaceModuleAsync(string id) {
            return base.Channel.RemoveWorkplaceModuleAsync(id);
        }
        
        /// <summary>
        /// Sends an AddRootMapRequest through the channel and returns the whole response message;
        /// the public overload below reads the created map out of it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddRootMapResponse CalraTec.ILNetworkConfigurationService.AddRootMap(CalraTec.AddRootMapRequest request) {
            return base.Channel.AddRootMap(request);
        }
        
        /// <summary>
        /// Creates a root map under the workplace module named by mapsWorkplaceModuleId, blocking
        /// until the service answers.
        /// </summary>
        public CalraTec.MapInfo AddRootMap(string mapsWorkplaceModuleId, CalraTec.MapSaveData data) {
            CalraTec.AddRootMapRequest inValue = new CalraTec.AddRootMapRequest();
            inValue.mapsWorkplaceModuleId = mapsWorkplaceModuleId;
            inValue.data = data;
            // Only AddRootMapResult is kept from the response, so the caller gets the MapInfo
            // directly and the message wrapper is dropped.
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddRootMap(inValue).AddRootMapResult;
        }
        
        /// <summary>
        /// Task-based counterpart of the explicit AddRootMap member, again passing the message
        /// through unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddRootMapResponse> CalraTec.ILNetworkConfigurationService.AddRootMapAsync(CalraTec.AddRootMapRequest request) {
            return base.Channel.AddRootMapAsync(request);
        }
        
        /// <summary>
        /// Unlike the synchronous overload, this returns the response message; callers read
        /// AddRootMapResult after awaiting to get the MapInfo.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddRootMapResponse> AddRootMapAsync(string mapsWorkplaceModuleId, CalraTec.MapSaveData data) {
            CalraTec.AddRootMapRequest inValue = new CalraTec.AddRootMapRequest();
            inValue.mapsWorkplaceModuleId = mapsWorkplaceModuleId;
            inValue.data = data;
            // Goes through the interface cast so the explicit async member above performs the
            // channel call.
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddRootMapAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for adding a non-root map; it forwards the AddMapRequest to the channel
        /// untouched.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddMapResponse CalraTec.ILNetworkConfigurationService.AddMap(CalraTec.AddMapRequest request) {
            return base.Channel.AddMap(request);
        }
        
        /// <summary>
        /// Adds a map beneath the map identified by rootMapId and returns its MapInfo, taken from
        /// AddMapResult of the response.
        /// </summary>
        public CalraTec.MapInfo AddMap(string rootMapId, CalraTec.MapSaveData data) {
            CalraTec.AddMapRequest inValue = new CalraTec.AddMapRequest();
            inValue.rootMapId = rootMapId;
            inValue.data = data;
            // Unwrapping happens only here; the explicit member returns the full AddMapResponse.
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddMap(inValue).AddMapResult;
        }
        
        /// <summary>
        /// Asynchronous channel call for AddMap; the task completes with the AddMapResponse
        /// message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddMapResponse> CalraTec.ILNetworkConfigurationService.AddMapAsync(CalraTec.AddMapRequest request) {
            return base.Channel.AddMapAsync(request);
        }
        
        /// <summary>
        /// Packs rootMapId and data the same way as the synchronous overload but leaves the
        /// AddMapResult unwrapping to whoever awaits the task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddMapResponse> AddMapAsync(string rootMapId, CalraTec.MapSaveData data) {
            CalraTec.AddMapRequest inValue = new CalraTec.AddMapRequest();
            inValue.rootMapId = rootMapId;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddMapAsync(inValue);
        }
        
        /// <summary>
        /// Returns the SaveMapResponse from the channel even though the public synchronous overload
        /// throws it away.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveMapResponse CalraTec.ILNetworkConfigurationService.SaveMap(CalraTec.SaveMapRequest request) {
            return base.Channel.SaveMap(request);
        }
        
        /// <summary>
        /// Saves map data under the given id; the response message is discarded, so the method
        /// returns nothing once the call comes back.
        /// </summary>
        public void SaveMap(string id, CalraTec.MapSaveData data) {
            CalraTec.SaveMapRequest inValue = new CalraTec.SaveMapRequest();
            inValue.id = id;
            inValue.data = data;
            ((CalraTec.ILNetworkConfigurationService)(this)).SaveMap(inValue);
        }
        
        /// <summary>
        /// Task-based explicit member for SaveMap, forwarding the request message unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveMapResponse> CalraTec.ILNetworkConfigurationService.SaveMapAsync(CalraTec.SaveMapRequest request) {
            return base.Channel.SaveMapAsync(request);
        }
        
        /// <summary>
        /// Where the synchronous SaveMap discards its response, this overload hands the
        /// SaveMapResponse task back to the caller.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveMapResponse> SaveMapAsync(string id, CalraTec.MapSaveData data) {
            CalraTec.SaveMapRequest inValue = new CalraTec.SaveMapRequest();
            inValue.id = id;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveMapAsync(inValue);
        }
        
        /// <summary>
        /// Like the other Remove operations, this sends the raw id to the channel without a request
        /// message.
        /// </summary>
        public void RemoveMap(string id) {
            base.Channel.RemoveMap(id);
        }

        /// <summary>
        /// Returns the channel's untyped Task, which completes once RemoveMap has finished.
        /// </summary>
        public System.Threading.Tasks.Task RemoveMapAsync(string id) {
            return base.Channel.RemoveMapAsync(id);
        }
        
        /// <summary>
        /// Explicit member that forwards a SetMapImageRequest and returns the response message to
        /// its caller.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetMapImageResponse CalraTec.ILNetworkConfigurationService.SetMapImage(CalraTec.SetMapImageRequest request) {
            return base.Channel.SetMapImage(request);
        }
        
        /// <summary>
        /// Attaches image bytes to the map with mapId; the array is placed in the message by
        /// reference, not copied, before the call is made.
        /// </summary>
        public void SetMapImage(string mapId, byte[] image) {
            CalraTec.SetMapImageRequest inValue = new CalraTec.SetMapImageRequest();
            inValue.mapId = mapId;
            // Once the array is in the message, the synchronous call below sends it and its
            // response is ignored.
            inValue.image = image;
            ((CalraTec.ILNetworkConfigurationService)(this)).SetMapImage(inValue);
        }
        
        /// <summary>
        /// Asynchronous channel call for SetMapImage, returning the response-message task.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetMapImageResponse> CalraTec.ILNetworkConfigurationService.SetMapImageAsync(CalraTec.SetMapImageRequest request) {
            return base.Channel.SetMapImageAsync(request);
        }
        
        /// <summary>
        /// Builds the same request as the synchronous overload; the caller keeps the image array
        /// and should leave it unchanged until the task finishes, since only a reference was
        /// stored.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SetMapImageResponse> SetMapImageAsync(string mapId, byte[] image) {
            CalraTec.SetMapImageRequest inValue = new CalraTec.SetMapImageRequest();
            inValue.mapId = mapId;
            inValue.image = image;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetMapImageAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member that passes the AddDriverFigureToMapRequest to the channel and returns
        /// the full response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddDriverFigureToMapResponse CalraTec.ILNetworkConfigurationService.AddDriverFigureToMap(CalraTec.AddDriverFigureToMapRequest request) {
            return base.Channel.AddDriverFigureToMap(request);
        }
        
        /// <summary>
        /// Places a driver figure on the map with mapId and returns its DriverFigureInfo, unwrapped
        /// from AddDriverFigureToMapResult.
        /// </summary>
        public CalraTec.DriverFigureInfo AddDriverFigureToMap(string mapId, CalraTec.DriverFigureSaveData data) {
            CalraTec.AddDriverFigureToMapRequest inValue = new CalraTec.AddDriverFigureToMapRequest();
            inValue.mapId = mapId;
            inValue.data = data;
            // Drops the response wrapper so the caller sees only the DriverFigureInfo.
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddDriverFigureToMap(inValue).AddDriverFigureToMapResult;
        }
        
        /// <summary>
        /// Task form of the explicit AddDriverFigureToMap member; the message passes through
        /// untouched.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddDriverFigureToMapResponse> CalraTec.ILNetworkConfigurationService.AddDriverFigureToMapAsync(CalraTec.AddDriverFigureToMapRequest request) {
            return base.Channel.AddDriverFigureToMapAsync(request);
        }
        
        /// <summary>
        /// Returns the response-message task; the created figure's info is read from
        /// AddDriverFigureToMapResult after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddDriverFigureToMapResponse> AddDriverFigureToMapAsync(string mapId, CalraTec.DriverFigureSaveData data) {
            CalraTec.AddDriverFigureToMapRequest inValue = new CalraTec.AddDriverFigureToMapRequest();
            inValue.mapId = mapId;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddDriverFigureToMapAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for updating a figure already on a map; it returns the response message
        /// even though the public overload ignores it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.UpdateDriverFigureOnTheMapResponse CalraTec.ILNetworkConfigurationService.UpdateDriverFigureOnTheMap(CalraTec.UpdateDriverFigureOnTheMapRequest request) {
            return base.Channel.UpdateDriverFigureOnTheMap(request);
        }
        
        /// <summary>
        /// Updates the figure identified by driverFigureId, not by map id, using the same
        /// DriverFigureSaveData type that AddDriverFigureToMap takes.
        /// </summary>
        public void UpdateDriverFigureOnTheMap(string driverFigureId, CalraTec.DriverFigureSaveData data) {
            CalraTec.UpdateDriverFigureOnTheMapRequest inValue = new CalraTec.UpdateDriverFigureOnTheMapRequest();
            inValue.driverFigureId = driverFigureId;
            inValue.data = data;
            ((CalraTec.ILNetworkConfigurationService)(this)).UpdateDriverFigureOnTheMap(inValue);
        }
        
        /// <summary>
        /// Asynchronous channel call for the figure update, yielding the response message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.UpdateDriverFigureOnTheMapResponse> CalraTec.ILNetworkConfigurationService.UpdateDriverFigureOnTheMapAsync(CalraTec.UpdateDriverFigureOnTheMapRequest request) {
            return base.Channel.UpdateDriverFigureOnTheMapAsync(request);
        }
        
        /// <summary>
        /// Same message construction as the synchronous update, returning the task of
        /// UpdateDriverFigureOnTheMapResponse.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.UpdateDriverFigureOnTheMapResponse> UpdateDriverFigureOnTheMapAsync(string driverFigureId, CalraTec.DriverFigureSaveData data) {
            CalraTec.UpdateDriverFigureOnTheMapRequest inValue = new CalraTec.UpdateDriverFigureOnTheMapRequest();
            inValue.driverFigureId = driverFigureId;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).UpdateDriverFigureOnTheMapAsync(inValue);
        }
        
        /// <summary>
        /// Removes a figure by its own id; no map id is passed, and the call goes to the channel
        /// without a message wrapper.
        /// </summary>
        public void RemoveDriverFigureFromMap(string driverFigureId) {
            base.Channel.RemoveDriverFigureFromMap(driverFigureId);
        }

        /// <summary>
        /// Untyped task for the figure removal; awaiting it only signals that the call has
        /// completed.
        /// </summary>
        public System.Threading.Tasks.Task RemoveDriverFigureFromMapAsync(string driverFigureId) {
            return base.Channel.RemoveDriverFigureFromMapAsync(driverFigureId);
        }
        
        /// <summary>
        /// Explicit member that forwards the access-control configurator settings request for a
        /// workplace module.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleResponse CalraTec.ILNetworkConfigurationService.SetAcsConfiguratorSettingsByWorkplaceModule(CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleRequest request) {
            return base.Channel.SetAcsConfiguratorSettingsByWorkplaceModule(request);
        }
        
        /// <summary>
        /// Sends AcsConfiguratorSaveData for the workplace module with this id; the response
        /// message is discarded.
        /// </summary>
        public void SetAcsConfiguratorSettingsByWorkplaceModule(string id, CalraTec.AcsConfiguratorSaveData data) {
            CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleRequest inValue = new CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleRequest();
            inValue.id = id;
            inValue.data = data;
            ((CalraTec.ILNetworkConfigurationService)(this)).SetAcsConfiguratorSettingsByWorkplaceModule(inValue);
        }
        
        /// <summary>
        /// Task-based explicit member, passing the settings request to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleResponse> CalraTec.ILNetworkConfigurationService.SetAcsConfiguratorSettingsByWorkplaceModuleAsync(CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleRequest request) {
            return base.Channel.SetAcsConfiguratorSettingsByWorkplaceModuleAsync(request);
        }
        
        /// <summary>
        /// Builds the settings request and returns the response-message task instead of discarding
        /// it as the synchronous overload does.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleResponse> SetAcsConfiguratorSettingsByWorkplaceModuleAsync(string id, CalraTec.AcsConfiguratorSaveData data) {
            CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleRequest inValue = new CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleRequest();
            inValue.id = id;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetAcsConfiguratorSettingsByWorkplaceModuleAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for the reporting services lookup; the request message carries no
        /// fields.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetReportingServicesUrlResponse CalraTec.ILNetworkConfigurationService.GetReportingServicesUrl(CalraTec.GetReportingServicesUrlRequest request) {
            return base.Channel.GetReportingServicesUrl(request);
        }
        
        /// <summary>
        /// Takes no arguments: an empty request is built and the ReportingServicesData is read from
        /// GetReportingServicesUrlResult.
        /// </summary>
        public CalraTec.ReportingServicesData GetReportingServicesUrl() {
            // The empty message is still needed because the explicit member's signature requires a
            // request object.
            CalraTec.GetReportingServicesUrlRequest inValue = new CalraTec.GetReportingServicesUrlRequest();
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetReportingServicesUrl(inValue).GetReportingServicesUrlResult;
        }
        
        /// <summary>
        /// Asynchronous channel call for the reporting services lookup.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetReportingServicesUrlResponse> CalraTec.ILNetworkConfigurationService.GetReportingServicesUrlAsync(CalraTec.GetReportingServicesUrlRequest request) {
            return base.Channel.GetReportingServicesUrlAsync(request);
        }
        
        /// <summary>
        /// Sends an empty request and returns the response-message task; callers read
        /// GetReportingServicesUrlResult after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetReportingServicesUrlResponse> GetReportingServicesUrlAsync() {
            CalraTec.GetReportingServicesUrlRequest inValue = new CalraTec.GetReportingServicesUrlRequest();
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetReportingServicesUrlAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member forwarding the report-to-incident-type parameters request.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetIncidentTypeToReportParametersResponse CalraTec.ILNetworkConfigurationService.SetIncidentTypeToReportParameters(CalraTec.SetIncidentTypeToReportParametersRequest request) {
            return base.Channel.SetIncidentTypeToReportParameters(request);
        }
        
        /// <summary>
        /// Sets the incident type ids for the report with reportId together with the isImportant
        /// flag, all carried in one request message; the response is dropped.
        /// </summary>
        public void SetIncidentTypeToReportParameters(string reportId, string[] incidentTypeIds, bool isImportant) {
            CalraTec.SetIncidentTypeToReportParametersRequest inValue = new CalraTec.SetIncidentTypeToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.incidentTypeIds = incidentTypeIds;
            // The flag travels in the same message as the ids, so it applies to the whole array in
            // a single call.
            inValue.isImportant = isImportant;
            ((CalraTec.ILNetworkConfigurationService)(this)).SetIncidentTypeToReportParameters(inValue);
        }
        
        /// <summary>
        /// Task form of the explicit incident-type parameters member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetIncidentTypeToReportParametersResponse> CalraTec.ILNetworkConfigurationService.SetIncidentTypeToReportParametersAsync(CalraTec.SetIncidentTypeToReportParametersRequest request) {
            return base.Channel.SetIncidentTypeToReportParametersAsync(request);
        }
        
        /// <summary>
        /// Same three fields as the synchronous overload, returning the
        /// SetIncidentTypeToReportParametersResponse task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SetIncidentTypeToReportParametersResponse> SetIncidentTypeToReportParametersAsync(string reportId, string[] incidentTypeIds, bool isImportant) {
            CalraTec.SetIncidentTypeToReportParametersRequest inValue = new CalraTec.SetIncidentTypeToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.incidentTypeIds = incidentTypeIds;
            inValue.isImportant = isImportant;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetIncidentTypeToReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member forwarding the branch parameters request for a report.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetBranchToReportParametersResponse CalraTec.ILNetworkConfigurationService.SetBranchToReportParameters(CalraTec.SetBranchToReportParametersRequest request) {
            return base.Channel.SetBranchToReportParameters(request);
        }
        
        /// <summary>
        /// Sends the branch id array for reportId in one message; the array reference is passed as
        /// given and the response is ignored.
        /// </summary>
        public void SetBranchToReportParameters(string reportId, string[] branchesIds) {
            CalraTec.SetBranchToReportParametersRequest inValue = new CalraTec.SetBranchToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.branchesIds = branchesIds;
            ((CalraTec.ILNetworkConfigurationService)(this)).SetBranchToReportParameters(inValue);
        }
        
        /// <summary>
        /// Asynchronous channel call for the branch parameters.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetBranchToReportParametersResponse> CalraTec.ILNetworkConfigurationService.SetBranchToReportParametersAsync(CalraTec.SetBranchToReportParametersRequest request) {
            return base.Channel.SetBranchToReportParametersAsync(request);
        }
        
        /// <summary>
        /// Builds the branch parameters request and returns the task of its response message.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SetBranchToReportParametersResponse> SetBranchToReportParametersAsync(string reportId, string[] branchesIds) {
            CalraTec.SetBranchToReportParametersRequest inValue = new CalraTec.SetBranchToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.branchesIds = branchesIds;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetBranchToReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member that returns the archive report response message from the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetIncidentArchiveReportResponse CalraTec.ILNetworkConfigurationService.GetIncidentArchiveReport(CalraTec.GetIncidentArchiveReportRequest request) {
            return base.Channel.GetIncidentArchiveReport(request);
        }
        
        /// <summary>
        /// Requests the incident archive report for the period from begin to end and returns the
        /// file content as a byte array.
        /// </summary>
        public byte[] GetIncidentArchiveReport(System.DateTime begin, System.DateTime end) {
            CalraTec.GetIncidentArchiveReportRequest inValue = new CalraTec.GetIncidentArchiveReportRequest();
            inValue.begin = begin;
            inValue.end = end;
            // Both DateTime values are copied unchanged into the request; the resulting bytes come
            // from GetIncidentArchiveReportResult.
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetIncidentArchiveReport(inValue).GetIncidentArchiveReportResult;
        }
        
        /// <summary>
        /// Task-based explicit member for the archive report.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetIncidentArchiveReportResponse> CalraTec.ILNetworkConfigurationService.GetIncidentArchiveReportAsync(CalraTec.GetIncidentArchiveReportRequest request) {
            return base.Channel.GetIncidentArchiveReportAsync(request);
        }
        
        /// <summary>
        /// Returns the response-message task; the report bytes are in
        /// GetIncidentArchiveReportResult once it completes.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetIncidentArchiveReportResponse> GetIncidentArchiveReportAsync(System.DateTime begin, System.DateTime end) {
            CalraTec.GetIncidentArchiveReportRequest inValue = new CalraTec.GetIncidentArchiveReportRequest();
            inValue.begin = begin;
            inValue.end = end;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetIncidentArchiveReportAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member forwarding the incident statistics report request.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetIncidentStatisticReportResponse CalraTec.ILNetworkConfigurationService.GetIncidentStatisticReport(CalraTec.GetIncidentStatisticReportRequest request) {
            return base.Channel.GetIncidentStatisticReport(request);
        }
        
        /// <summary>
        /// Passes the statistics filter and the requested Extension to the service and returns the
        /// report file bytes from GetIncidentStatisticReportResult.
        /// </summary>
        public byte[] GetIncidentStatisticReport(CalraTec.IncidentStatisticData incidentStatisticData, CalraTec.Extension extension) {
            CalraTec.GetIncidentStatisticReportRequest inValue = new CalraTec.GetIncidentStatisticReportRequest();
            inValue.incidentStatisticData = incidentStatisticData;
            inValue.extension = extension;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetIncidentStatisticReport(inValue).GetIncidentStatisticReportResult;
        }
        
        /// <summary>
        /// Asynchronous channel call for the statistics report.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetIncidentStatisticReportResponse> CalraTec.ILNetworkConfigurationService.GetIncidentStatisticReportAsync(CalraTec.GetIncidentStatisticReportRequest request) {
            return base.Channel.GetIncidentStatisticReportAsync(request);
        }
        
        /// <summary>
        /// Builds the statistics request and returns the task of the response message, leaving the
        /// byte array inside it.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetIncidentStatisticReportResponse> GetIncidentStatisticReportAsync(CalraTec.IncidentStatisticData incidentStatisticData, CalraTec.Extension extension) {
            CalraTec.GetIncidentStatisticReportRequest inValue = new CalraTec.GetIncidentStatisticReportRequest();
            inValue.incidentStatisticData = incidentStatisticData;
            inValue.extension = extension;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetIncidentStatisticReportAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for the weekly statistics report, taking its own request type.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetIncidentStatisticReportByWeekResponse CalraTec.ILNetworkConfigurationService.GetIncidentStatisticReportByWeek(CalraTec.GetIncidentStatisticReportByWeekRequest request) {
            return base.Channel.GetIncidentStatisticReportByWeek(request);
        }
        
        /// <summary>
        /// Takes the same IncidentStatisticData and Extension as GetIncidentStatisticReport but
        /// calls the by-week operation and unwraps its own Result property.
        /// </summary>
        public byte[] GetIncidentStatisticReportByWeek(CalraTec.IncidentStatisticData incidentStatisticData, CalraTec.Extension extension) {
            CalraTec.GetIncidentStatisticReportByWeekRequest inValue = new CalraTec.GetIncidentStatisticReportByWeekRequest();
            inValue.incidentStatisticData = incidentStatisticData;
            inValue.extension = extension;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetIncidentStatisticReportByWeek(inValue).GetIncidentStatisticReportByWeekResult;
        }
        
        /// <summary>
        /// Task-based explicit member for the weekly statistics report.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetIncidentStatisticReportByWeekResponse> CalraTec.ILNetworkConfigurationService.GetIncidentStatisticReportByWeekAsync(CalraTec.GetIncidentStatisticReportByWeekRequest request) {
            return base.Channel.GetIncidentStatisticReportByWeekAsync(request);
        }
        
        /// <summary>
        /// Returns the by-week response task; callers read GetIncidentStatisticReportByWeekResult
        /// after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetIncidentStatisticReportByWeekResponse> GetIncidentStatisticReportByWeekAsync(CalraTec.IncidentStatisticData incidentStatisticData, CalraTec.Extension extension) {
            CalraTec.GetIncidentStatisticReportByWeekRequest inValue = new CalraTec.GetIncidentStatisticReportByWeekRequest();
            inValue.incidentStatisticData = incidentStatisticData;
            inValue.extension = extension;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetIncidentStatisticReportByWeekAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member forwarding the request that adds work schedules to an employee.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddWorkSchedulesToEmployeeResponse CalraTec.ILNetworkConfigurationService.AddWorkSchedulesToEmployee(CalraTec.AddWorkSchedulesToEmployeeRequest request) {
            return base.Channel.AddWorkSchedulesToEmployee(request);
        }
        
        /// <summary>
        /// Attaches the schedules in workScheduleIDs to the employee, passing partOfCreateOperation
        /// through in the same message; the response is discarded.
        /// </summary>
        public void AddWorkSchedulesToEmployee(string employeeID, string[] workScheduleIDs, bool partOfCreateOperation) {
            CalraTec.AddWorkSchedulesToEmployeeRequest inValue = new CalraTec.AddWorkSchedulesToEmployeeRequest();
            inValue.employeeID = employeeID;
            inValue.workScheduleIDs = workScheduleIDs;
            // The flag is copied as given; the group variant below has no such field.
            inValue.partOfCreateOperation = partOfCreateOperation;
            ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkSchedulesToEmployee(inValue);
        }
        
        /// <summary>
        /// Asynchronous channel call for adding schedules to an employee.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddWorkSchedulesToEmployeeResponse> CalraTec.ILNetworkConfigurationService.AddWorkSchedulesToEmployeeAsync(CalraTec.AddWorkSchedulesToEmployeeRequest request) {
            return base.Channel.AddWorkSchedulesToEmployeeAsync(request);
        }
        
        /// <summary>
        /// Same three fields as the synchronous overload, returning the
        /// AddWorkSchedulesToEmployeeResponse task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddWorkSchedulesToEmployeeResponse> AddWorkSchedulesToEmployeeAsync(string employeeID, string[] workScheduleIDs, bool partOfCreateOperation) {
            CalraTec.AddWorkSchedulesToEmployeeRequest inValue = new CalraTec.AddWorkSchedulesToEmployeeRequest();
            inValue.employeeID = employeeID;
            inValue.workScheduleIDs = workScheduleIDs;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkSchedulesToEmployeeAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member forwarding the add-schedules request for an employee group.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddWorkSchedulesToEmployeeGroupResponse CalraTec.ILNetworkConfigurationService.AddWorkSchedulesToEmployeeGroup(CalraTec.AddWorkSchedulesToEmployeeGroupRequest request) {
            return base.Channel.AddWorkSchedulesToEmployeeGroup(request);
        }
        
        /// <summary>
        /// Group counterpart of AddWorkSchedulesToEmployee, sending only the group id and schedule
        /// ids.
        /// </summary>
        public void AddWorkSchedulesToEmployeeGroup(string employeeGroupID, string[] workScheduleIDs) {
            CalraTec.AddWorkSchedulesToEmployeeGroupRequest inValue = new CalraTec.AddWorkSchedulesToEmployeeGroupRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.workScheduleIDs = workScheduleIDs;
            ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkSchedulesToEmployeeGroup(inValue);
        }
        
        /// <summary>
        /// Task form of the explicit group-schedule member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddWorkSchedulesToEmployeeGroupResponse> CalraTec.ILNetworkConfigurationService.AddWorkSchedulesToEmployeeGroupAsync(CalraTec.AddWorkSchedulesToEmployeeGroupRequest request) {
            return base.Channel.AddWorkSchedulesToEmployeeGroupAsync(request);
        }
        
        /// <summary>
        /// Builds the group request and returns its response-message task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddWorkSchedulesToEmployeeGroupResponse> AddWorkSchedulesToEmployeeGroupAsync(string employeeGroupID, string[] workScheduleIDs) {
            CalraTec.AddWorkSchedulesToEmployeeGroupRequest inValue = new CalraTec.AddWorkSchedulesToEmployeeGroupRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.workScheduleIDs = workScheduleIDs;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkSchedulesToEmployeeGroupAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member forwarding the schedule removal request for an employee.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemoveWorkSchedulesFromEmployeeResponse CalraTec.ILNetworkConfigurationService.RemoveWorkSchedulesFromEmployee(CalraTec.RemoveWorkSchedulesFromEmployeeRequest request) {
            return base.Channel.RemoveWorkSchedulesFromEmployee(request);
        }
        
        /// <summary>
        /// Detaches the listed schedules from the employee in a single message; the response is
        /// ignored.
        /// </summary>
        public void RemoveWorkSchedulesFromEmployee(string employeeID, string[] workScheduleIDs) {
            CalraTec.RemoveWorkSchedulesFromEmployeeRequest inValue = new CalraTec.RemoveWorkSchedulesFromEmployeeRequest();
            inValue.employeeID = employeeID;
            inValue.workScheduleIDs = workScheduleIDs;
            ((CalraTec.ILNetworkConfigurationService)(this)).RemoveWorkSchedulesFromEmployee(inValue);
        }
        
        /// <summary>
        /// Asynchronous channel call for removing an employee's schedules.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemoveWorkSchedulesFromEmployeeResponse> CalraTec.ILNetworkConfigurationService.RemoveWorkSchedulesFromEmployeeAsync(CalraTec.RemoveWorkSchedulesFromEmployeeRequest request) {
            return base.Channel.RemoveWorkSchedulesFromEmployeeAsync(request);
        }
        
        /// <summary>
        /// Builds the removal request and returns the task of
        /// RemoveWorkSchedulesFromEmployeeResponse.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.RemoveWorkSchedulesFromEmployeeResponse> RemoveWorkSchedulesFromEmployeeAsync(string employeeID, string[] workScheduleIDs) {
            CalraTec.RemoveWorkSchedulesFromEmployeeRequest inValue = new CalraTec.RemoveWorkSchedulesFromEmployeeRequest();
            inValue.employeeID = employeeID;
            inValue.workScheduleIDs = workScheduleIDs;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveWorkSchedulesFromEmployeeAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member forwarding the schedule removal request for an employee group.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemoveWorkSchedulesFromEmployeeGroupResponse CalraTec.ILNetworkConfigurationService.RemoveWorkSchedulesFromEmployeeGroup(CalraTec.RemoveWorkSchedulesFromEmployeeGroupRequest request) {
            return base.Channel.RemoveWorkSchedulesFromEmployeeGroup(request);
        }
        
        /// <summary>
        /// Group counterpart of the removal above, with the same discard of the response.
        /// </summary>
        public void RemoveWorkSchedulesFromEmployeeGroup(string employeeGroupID, string[] workScheduleIDs) {
            CalraTec.RemoveWorkSchedulesFromEmployeeGroupRequest inValue = new CalraTec.RemoveWorkSchedulesFromEmployeeGroupRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.workScheduleIDs = workScheduleIDs;
            ((CalraTec.ILNetworkConfigurationService)(this)).RemoveWorkSchedulesFromEmployeeGroup(inValue);
        }
        
        /// <summary>
        /// Task-based explicit member for group schedule removal.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemoveWorkSchedulesFromEmployeeGroupResponse> CalraTec.ILNetworkConfigurationService.RemoveWorkSchedulesFromEmployeeGroupAsync(CalraTec.RemoveWorkSchedulesFromEmployeeGroupRequest request) {
            return base.Channel.RemoveWorkSchedulesFromEmployeeGroupAsync(request);
        }
        
        /// <summary>
        /// Returns the response-message task for removing schedules from a group.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.RemoveWorkSchedulesFromEmployeeGroupResponse> RemoveWorkSchedulesFromEmployeeGroupAsync(string employeeGroupID, string[] workScheduleIDs) {
            CalraTec.RemoveWorkSchedulesFromEmployeeGroupRequest inValue = new CalraTec.RemoveWorkSchedulesFromEmployeeGroupRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.workScheduleIDs = workScheduleIDs;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveWorkSchedulesFromEmployeeGroupAsync(inValue);
        }

        /// <summary>
        /// Like the Remove operations, this passes its three arguments straight to the channel with
        /// no message wrapper, setting whether the employee uses the parent work schedule.
        /// </summary>
        public void SetUseEmployeeParentWorkSchedule(string employeeID, bool isUseParentWorkSchedule, bool partOfCreateOperation) {
            base.Channel.SetUseEmployeeParentWorkSchedule(employeeID, isUseParentWorkSchedule, partOfCreateOperation);
        }
        
        /// <summary>
        /// Untyped task form of the employee setting; awaiting it only signals completion.
        /// </summary>
        public System.Threading.Tasks.Task SetUseEmployeeParentWorkScheduleAsync(string employeeID, bool isUseParentWorkSchedule, bool partOfCreateOperation) {
            return base.Channel.SetUseEmployeeParentWorkScheduleAsync(employeeID, isUseParentWorkSchedule, partOfCreateOperation);
        }

        /// <summary>
        /// Sets the parent-schedule option for an employee group, with the same direct argument
        /// passing as the employee version.
        /// </summary>
        public void SetUseEmployeeGroupParentWorkSchedule(string employeeGroupID, bool isUseParentWorkSchedule, bool partOfCreateOperation) {
            base.Channel.SetUseEmployeeGroupParentWorkSchedule(employeeGroupID, isUseParentWorkSchedule, partOfCreateOperation);
        }
        
        /// <summary>
        /// Asynchronous group variant, returning the channel's untyped Task.
        /// </summary>
        public System.Threading.Tasks.Task SetUseEmployeeGroupParentWorkScheduleAsync(string employeeGroupID, bool isUseParentWorkSchedule, bool partOfCreateOperation) {
            return base.Channel.SetUseEmployeeGroupParentWorkScheduleAsync(employeeGroupID, isUseParentWorkSchedule, partOfCreateOperation);
        }
        
        /// <summary>
        /// Explicit member forwarding the request that adds work zones to an employee.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddWorkZonesToEmployeeResponse CalraTec.ILNetworkConfigurationService.AddWorkZonesToEmployee(CalraTec.AddWorkZonesToEmployeeRequest request) {
            return base.Channel.AddWorkZonesToEmployee(request);
        }
        
        /// <summary>
        /// Attaches the zones in workZoneIDs to the employee along with partOfCreateOperation,
        /// following the same message layout as AddWorkSchedulesToEmployee.
        /// </summary>
        public void AddWorkZonesToEmployee(string employeeID, string[] workZoneIDs, bool partOfCreateOperation) {
            CalraTec.AddWorkZonesToEmployeeRequest inValue = new CalraTec.AddWorkZonesToEmployeeRequest();
            inValue.employeeID = employeeID;
            inValue.workZoneIDs = workZoneIDs;
            inValue.partOfCreateOperation = partOfCreateOperation;
            ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkZonesToEmployee(inValue);
        }
        
        /// <summary>
        /// Asynchronous channel call for adding work zones to an employee.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddWorkZonesToEmployeeResponse> CalraTec.ILNetworkConfigurationService.AddWorkZonesToEmployeeAsync(CalraTec.AddWorkZonesToEmployeeRequest request) {
            return base.Channel.AddWorkZonesToEmployeeAsync(request);
        }
        
        /// <summary>
        /// Builds the work-zone request and returns the task of its response message.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddWorkZonesToEmployeeResponse> AddWorkZonesToEmployeeAsync(string employeeID, string[] workZoneIDs, bool partOfCreateOperation) {
            CalraTec.AddWorkZonesToEmployeeRequest inValue = new CalraTec.AddWorkZonesToEmployeeRequest();
            inValue.employeeID = employeeID;
            inValue.workZoneIDs = workZoneIDs;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkZonesToEmployeeAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member forwarding the work-zone request for an employee group.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddWorkZonesToEmployeeGroupResponse CalraTec.ILNetworkConfigurationService.AddWorkZonesToEmployeeGroup(CalraTec.AddWorkZonesToEmployeeGroupRequest request) {
            return base.Channel.AddWorkZonesToEmployeeGroup(request);
        }
        
        /// <summary>
        /// Sends the group id and zone ids in one message, with no creation flag; the response is
        /// discarded.
        /// </summary>
        public void AddWorkZonesToEmployeeGroup(string employeeGroupID, string[] workZoneIDs) {
            CalraTec.AddWorkZonesToEmployeeGroupRequest inValue = new CalraTec.AddWorkZonesToEmployeeGroupRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.workZoneIDs = workZoneIDs;
            ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkZonesToEmployeeGroup(inValue);
        }
        
        /// <summary>
        /// Task-based explicit member for adding work zones to a group; it is reached through an
        /// ILNetworkConfigurationService reference with a prebuilt
        /// AddWorkZonesToEmployeeGroupRequest.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddWorkZonesToEmployeeGroupResponse> CalraTec.ILNetworkConfigurationService.AddWorkZonesToEmployeeGroupAsync(CalraTec.AddWorkZonesToEmployeeGroupRequest request) {
            return base.Channel.AddWorkZonesToEmployeeGroupAsync(request);
        }
    }
}
