/*
 * Gives callers of the network configuration service a typed client for reports, report parameter
 * lists and reaction actions, each in a blocking form and a Task-returning form. Most operations
 * use two layers. A public overload takes plain arguments, packs them into a request message
 * object and calls through the ILNetworkConfigurationService interface. An explicit interface
 * member then hands that request unchanged to base.Channel, the proxy that ClientBase keeps for
 * this instance. Blocking void overloads drop the response message, AddReport unwraps its string
 * result, and Task overloads return the whole response. RemoveReport and RemoveReportAsync skip
 * the request wrapper and give the id straight to the channel, so every call on one instance goes
 * over the same proxy.
 */
namespace CalraTec {
    using System.Xml.Serialization;
    
    
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<ILNetworkConfigurationService>, ILNetworkConfigurationService {
        
        /// <summary>
        /// Builds a SaveReactionSendEmailActionRequest from the two arguments and sends it through
        /// the interface member instead of calling base.Channel itself. The returned Task carries
        /// the whole SaveReactionSendEmailActionResponse, so the caller reads any field from it
        /// after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<SaveReactionSendEmailActionResponse> SaveReactionSendEmailActionAsync(string id, ReactionSendEmailActionSaveData data) {
            // A new request object is made on every call, and nothing is kept on the client
            // between calls, so two calls in flight never share a message instance.
            SaveReactionSendEmailActionRequest inValue = new SaveReactionSendEmailActionRequest();
            inValue.id = id;
            inValue.data = data;
            // The cast is required because an explicitly implemented interface member can only be
            // called through an interface-typed reference. Without the cast, overload resolution
            // finds only the public (string, data) overload, and the call with a request object
            // would not compile.
            return ((ILNetworkConfigurationService)(this)).SaveReactionSendEmailActionAsync(inValue);
        }

        /// <summary>
        /// EditorBrowsable Advanced hides this request/response form from code completion in
        /// editors that honour the attribute, which steers callers to the plain-argument overload
        /// below. It has no effect at run time.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveReactionExecuteProgramActionResponse ILNetworkConfigurationService.SaveReactionExecuteProgramAction(SaveReactionExecuteProgramActionRequest request) {
            // Passes the request to the channel proxy as is. The proxy serializes it, sends it and
            // blocks until a response message or a fault comes back. There is no try/catch, so
            // communication, timeout and fault exceptions reach the caller exactly as thrown.
            return base.Channel.SaveReactionExecuteProgramAction(request);
        }
        
        /// <summary>
        /// Blocking form that returns only after the service answers. The response object is thrown
        /// away, so success shows only as the absence of an exception. A caller that needs anything
        /// from the response must use the Task overload or the interface member.
        /// </summary>
        public void SaveReactionExecuteProgramAction(string id, ReactionExecuteProgramActionSaveData data) {
            SaveReactionExecuteProgramActionRequest inValue = new SaveReactionExecuteProgramActionRequest();
            // id and data go into the request fields exactly as given. No null or empty check is
            // made here, so whether a null id is accepted is decided by serialization and by the
            // service.
            inValue.id = id;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SaveReactionExecuteProgramAction(inValue);
        }
        
        /// <summary>
        /// Task form of the execute-program save. The Task comes straight from the channel proxy,
        /// so its completion and any fault are the proxy's own, and no continuation or wrapping is
        /// added in this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveReactionExecuteProgramActionResponse> ILNetworkConfigurationService.SaveReactionExecuteProgramActionAsync(SaveReactionExecuteProgramActionRequest request) {
            return base.Channel.SaveReactionExecuteProgramActionAsync(request);
        }
        
        /// <summary>
        /// Packs the request in the same way as the blocking overload but returns the channel's
        /// Task without awaiting it. The method returns as soon as the proxy hands back that Task,
        /// and the caller awaits it to learn the outcome and read the response.
        /// </summary>
        public System.Threading.Tasks.Task<SaveReactionExecuteProgramActionResponse> SaveReactionExecuteProgramActionAsync(string id, ReactionExecuteProgramActionSaveData data) {
            SaveReactionExecuteProgramActionRequest inValue = new SaveReactionExecuteProgramActionRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveReactionExecuteProgramActionAsync(inValue);
        }
        
        /// <summary>
        /// Pass-through for the record-video reaction. It has the same shape as the execute-program
        /// member above, and only the message types differ.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveReactionRecordVideoActionResponse ILNetworkConfigurationService.SaveReactionRecordVideoAction(SaveReactionRecordVideoActionRequest request) {
            return base.Channel.SaveReactionRecordVideoAction(request);
        }
        
        /// <summary>
        /// Each of the blocking, Task and interface forms builds its own request by hand. Adding a
        /// field to the record-video request therefore needs the matching assignment in this
        /// overload and in the Task overload below, or one form will send it unset.
        /// </summary>
        public void SaveReactionRecordVideoAction(string id, ReactionRecordVideoActionSaveData data) {
            SaveReactionRecordVideoActionRequest inValue = new SaveReactionRecordVideoActionRequest();
            inValue.id = id;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SaveReactionRecordVideoAction(inValue);
        }
        
        /// <summary>
        /// The channel's Task for the record-video save is returned directly. A fault from the
        /// service shows up when that Task is awaited, not as a throw from this member.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveReactionRecordVideoActionResponse> ILNetworkConfigurationService.SaveReactionRecordVideoActionAsync(SaveReactionRecordVideoActionRequest request) {
            return base.Channel.SaveReactionRecordVideoActionAsync(request);
        }
        
        /// <summary>
        /// Example: SaveReactionRecordVideoActionAsync("a1", d) yields a request with id "a1" and
        /// data d, and the Task resolves to the SaveReactionRecordVideoActionResponse produced by
        /// the proxy.
        /// </summary>
        public System.Threading.Tasks.Task<SaveReactionRecordVideoActionResponse> SaveReactionRecordVideoActionAsync(string id, ReactionRecordVideoActionSaveData data) {
            SaveReactionRecordVideoActionRequest inValue = new SaveReactionRecordVideoActionRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveReactionRecordVideoActionAsync(inValue);
        }
        
        /// <summary>
        /// Unlike the reaction saves, this response carries a value, which the blocking overload
        /// below reads out.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddReportResponse ILNetworkConfigurationService.AddReport(AddReportRequest request) {
            return base.Channel.AddReport(request);
        }
        
        /// <summary>
        /// This is the only blocking overload in this file that returns something to its caller:
        /// the AddReportResult string, passed back as the service sent it. tagIDs is stored in the
        /// request by reference, so null and an empty array remain distinct values on their way to
        /// the serializer.
        /// </summary>
        public string AddReport(ReportSaveData data, string[] tagIDs) {
            AddReportRequest inValue = new AddReportRequest();
            inValue.data = data;
            inValue.tagIDs = tagIDs;
            // Trace of one call: data and tagIDs fill a new AddReportRequest, the interface member
            // returns the channel's AddReportResponse, and that response's AddReportResult becomes
            // the return value. If the channel throws, the exception propagates and nothing is
            // returned.
            return ((ILNetworkConfigurationService)(this)).AddReport(inValue).AddReportResult;
        }
        
        /// <summary>
        /// Task form of the report add. It returns the proxy's Task unchanged, so the result string
        /// stays wrapped in the response message.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddReportResponse> ILNetworkConfigurationService.AddReportAsync(AddReportRequest request) {
            return base.Channel.AddReportAsync(request);
        }
        
        /// <summary>
        /// The Task form does not unwrap the result, unlike the blocking overload. The caller must
        /// await the Task and then read AddReportResult, for example (await
        /// client.AddReportAsync(d, tags)).AddReportResult.
        /// </summary>
        public System.Threading.Tasks.Task<AddReportResponse> AddReportAsync(ReportSaveData data, string[] tagIDs) {
            AddReportRequest inValue = new AddReportRequest();
            inValue.data = data;
            inValue.tagIDs = tagIDs;
            return ((ILNetworkConfigurationService)(this)).AddReportAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the report save to the channel. The response type is distinct from AddReport's,
        /// even though both requests carry data and tagIDs.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveReportResponse ILNetworkConfigurationService.SaveReport(SaveReportRequest request) {
            return base.Channel.SaveReport(request);
        }
        
        /// <summary>
        /// Takes the same data and tagIDs as AddReport plus the id of the report to save. The
        /// response is discarded, so a caller learns of success only because no exception was
        /// thrown.
        /// </summary>
        public void SaveReport(string id, ReportSaveData data, string[] tagIDs) {
            SaveReportRequest inValue = new SaveReportRequest();
            inValue.id = id;
            inValue.data = data;
            // All three arguments travel in a single request message. The tag list is sent as
            // passed, and nothing here merges it with tags already stored.
            inValue.tagIDs = tagIDs;
            ((ILNetworkConfigurationService)(this)).SaveReport(inValue);
        }
        
        /// <summary>
        /// The proxy's Task is handed back unchanged, so awaiting it is the only way to learn
        /// whether the save succeeded.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveReportResponse> ILNetworkConfigurationService.SaveReportAsync(SaveReportRequest request) {
            return base.Channel.SaveReportAsync(request);
        }
        
        /// <summary>
        /// Builds its request with the same three assignments as the blocking SaveReport. A change
        /// to one of the two overloads must be repeated in the other.
        /// </summary>
        public System.Threading.Tasks.Task<SaveReportResponse> SaveReportAsync(string id, ReportSaveData data, string[] tagIDs) {
            SaveReportRequest inValue = new SaveReportRequest();
            inValue.id = id;
            inValue.data = data;
            inValue.tagIDs = tagIDs;
            return ((ILNetworkConfigurationService)(this)).SaveReportAsync(inValue);
        }
        
        /// <summary>
        /// This call skips the request-message layer. The id goes straight to the channel's
        /// RemoveReport(string) with no explicit interface member in between, so the contract
        /// operation itself takes the bare string.
        /// </summary>
        public void RemoveReport(string id) {
            base.Channel.RemoveReport(id);
        }

        /// <summary>
        /// Returns a plain Task with no result. Awaiting it only tells the caller that the removal
        /// completed or failed.
        /// </summary>
        public System.Threading.Tasks.Task RemoveReportAsync(string id)
        {
            return base.Channel.RemoveReportAsync(id);
        }
        
        /// <summary>
        /// From here to the end, each operation edits the parameter lists of one report: it takes a
        /// reportId and an array of entries to add or remove, and it forwards a request object to
        /// the channel in the same way as above.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveDriversFromReportParametersResponse ILNetworkConfigurationService.RemoveDriversFromReportParameters(RemoveDriversFromReportParametersRequest request) {
            return base.Channel.RemoveDriversFromReportParameters(request);
        }
        
        /// <summary>
        /// Blocking removal of driver ids from one report's parameters. An empty array still makes
        /// a full round trip to the service, because no short-circuit is made here.
        /// </summary>
        public void RemoveDriversFromReportParameters(string reportId, string[] driverIds) {
            RemoveDriversFromReportParametersRequest inValue = new RemoveDriversFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.driverIds = driverIds;
            ((ILNetworkConfigurationService)(this)).RemoveDriversFromReportParameters(inValue);
        }
        
        /// <summary>
        /// Task form of the driver removal, returned straight from the proxy.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveDriversFromReportParametersResponse> ILNetworkConfigurationService.RemoveDriversFromReportParametersAsync(RemoveDriversFromReportParametersRequest request) {
            return base.Channel.RemoveDriversFromReportParametersAsync(request);
        }
        
        /// <summary>
        /// Builds the same reportId/driverIds request as the blocking overload. The returned Task
        /// resolves to the removal response, whose contents this class never inspects.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveDriversFromReportParametersResponse> RemoveDriversFromReportParametersAsync(string reportId, string[] driverIds) {
            RemoveDriversFromReportParametersRequest inValue = new RemoveDriversFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.driverIds = driverIds;
            return ((ILNetworkConfigurationService)(this)).RemoveDriversFromReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the driver addition. Only the request and response types tell it apart from the
        /// removal above, because the argument shapes are identical.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddDriversToReportParametersResponse ILNetworkConfigurationService.AddDriversToReportParameters(AddDriversToReportParametersRequest request) {
            return base.Channel.AddDriversToReportParameters(request);
        }
        
        /// <summary>
        /// Uses the same (reportId, driverIds) signature as RemoveDriversFromReportParameters. The
        /// request type alone decides whether drivers are added or removed, so a copied overload
        /// must change both its request type and its cast call.
        /// </summary>
        public void AddDriversToReportParameters(string reportId, string[] driverIds) {
            AddDriversToReportParametersRequest inValue = new AddDriversToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.driverIds = driverIds;
            ((ILNetworkConfigurationService)(this)).AddDriversToReportParameters(inValue);
        }
        
        /// <summary>
        /// The channel's Task is passed through unchanged, with no continuation or error
        /// translation added here.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddDriversToReportParametersResponse> ILNetworkConfigurationService.AddDriversToReportParametersAsync(AddDriversToReportParametersRequest request) {
            return base.Channel.AddDriversToReportParametersAsync(request);
        }
        
        /// <summary>
        /// Task form of the driver addition. Nothing is checked or filtered before the request is
        /// built.
        /// </summary>
        public System.Threading.Tasks.Task<AddDriversToReportParametersResponse> AddDriversToReportParametersAsync(string reportId, string[] driverIds) {
            AddDriversToReportParametersRequest inValue = new AddDriversToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.driverIds = driverIds;
            return ((ILNetworkConfigurationService)(this)).AddDriversToReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the log-subtype removal. Here the entries are LogMsgSubType values rather than
        /// string ids.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveLogMessageSubtypesFromReportParametersResponse ILNetworkConfigurationService.RemoveLogMessageSubtypesFromReportParameters(RemoveLogMessageSubtypesFromReportParametersRequest request) {
            return base.Channel.RemoveLogMessageSubtypesFromReportParameters(request);
        }
        
        /// <summary>
        /// Because the array is typed as LogMsgSubType, only values of that type compile. The
        /// values are sent as given, including any duplicates, since nothing here removes them.
        /// </summary>
        public void RemoveLogMessageSubtypesFromReportParameters(string reportId, LogMsgSubType[] subtypes) {
            RemoveLogMessageSubtypesFromReportParametersRequest inValue = new RemoveLogMessageSubtypesFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.subtypes = subtypes;
            ((ILNetworkConfigurationService)(this)).RemoveLogMessageSubtypesFromReportParameters(inValue);
        }
        
        /// <summary>
        /// Task form of the subtype removal, handed back straight from the proxy.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveLogMessageSubtypesFromReportParametersResponse> ILNetworkConfigurationService.RemoveLogMessageSubtypesFromReportParametersAsync(RemoveLogMessageSubtypesFromReportParametersRequest request) {
            return base.Channel.RemoveLogMessageSubtypesFromReportParametersAsync(request);
        }
        
        /// <summary>
        /// Packs reportId and subtypes into the removal request in the same way as the blocking
        /// overload, then returns the proxy's Task without awaiting it.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveLogMessageSubtypesFromReportParametersResponse> RemoveLogMessageSubtypesFromReportParametersAsync(string reportId, LogMsgSubType[] subtypes) {
            RemoveLogMessageSubtypesFromReportParametersRequest inValue = new RemoveLogMessageSubtypesFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.subtypes = subtypes;
            return ((ILNetworkConfigurationService)(this)).RemoveLogMessageSubtypesFromReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the log-subtype addition to the channel unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddLogMessageSubtypesToReportParametersResponse ILNetworkConfigurationService.AddLogMessageSubtypesToReportParameters(AddLogMessageSubtypesToReportParametersRequest request) {
            return base.Channel.AddLogMessageSubtypesToReportParameters(request);
        }
        
        /// <summary>
        /// Adds the given LogMsgSubType values to the report parameters. The blocking call discards
        /// the response, so an error surfaces only as an exception.
        /// </summary>
        public void AddLogMessageSubtypesToReportParameters(string reportId, LogMsgSubType[] subtypes) {
            AddLogMessageSubtypesToReportParametersRequest inValue = new AddLogMessageSubtypesToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.subtypes = subtypes;
            ((ILNetworkConfigurationService)(this)).AddLogMessageSubtypesToReportParameters(inValue);
        }
        
        /// <summary>
        /// The Task comes directly from the channel, and this member adds nothing to it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddLogMessageSubtypesToReportParametersResponse> ILNetworkConfigurationService.AddLogMessageSubtypesToReportParametersAsync(AddLogMessageSubtypesToReportParametersRequest request) {
            return base.Channel.AddLogMessageSubtypesToReportParametersAsync(request);
        }
        
        /// <summary>
        /// Task counterpart of the subtype addition. Its request is built from the same two fields
        /// as the blocking form.
        /// </summary>
        public System.Threading.Tasks.Task<AddLogMessageSubtypesToReportParametersResponse> AddLogMessageSubtypesToReportParametersAsync(string reportId, LogMsgSubType[] subtypes) {
            AddLogMessageSubtypesToReportParametersRequest inValue = new AddLogMessageSubtypesToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.subtypes = subtypes;
            return ((ILNetworkConfigurationService)(this)).AddLogMessageSubtypesToReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the addition of employee groups themselves, as distinct from adding employees
        /// by group.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmployeeGroupsToReportParametersResponse ILNetworkConfigurationService.AddEmployeeGroupsToReportParameters(AddEmployeeGroupsToReportParametersRequest request) {
            return base.Channel.AddEmployeeGroupsToReportParameters(request);
        }
        
        /// <summary>
        /// Shares its (reportId, employeeGroupIds) signature with
        /// AddEmployeesToReportParametersByGroups below. Which of the two operations runs depends
        /// only on the request type built here.
        /// </summary>
        public void AddEmployeeGroupsToReportParameters(string reportId, string[] employeeGroupIds) {
            AddEmployeeGroupsToReportParametersRequest inValue = new AddEmployeeGroupsToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.employeeGroupIds = employeeGroupIds;
            ((ILNetworkConfigurationService)(this)).AddEmployeeGroupsToReportParameters(inValue);
        }
        
        /// <summary>
        /// Task form of the group addition, passed through from the proxy.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmployeeGroupsToReportParametersResponse> ILNetworkConfigurationService.AddEmployeeGroupsToReportParametersAsync(AddEmployeeGroupsToReportParametersRequest request) {
            return base.Channel.AddEmployeeGroupsToReportParametersAsync(request);
        }
        
        /// <summary>
        /// Returns without awaiting, so the caller receives the proxy's Task together with its
        /// response.
        /// </summary>
        public System.Threading.Tasks.Task<AddEmployeeGroupsToReportParametersResponse> AddEmployeeGroupsToReportParametersAsync(string reportId, string[] employeeGroupIds) {
            AddEmployeeGroupsToReportParametersRequest inValue = new AddEmployeeGroupsToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.employeeGroupIds = employeeGroupIds;
            return ((ILNetworkConfigurationService)(this)).AddEmployeeGroupsToReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the addition of employees selected by group, which is a separate operation from
        /// adding the groups.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmployeesToReportParametersByGroupsResponse ILNetworkConfigurationService.AddEmployeesToReportParametersByGroups(AddEmployeesToReportParametersByGroupsRequest request) {
            return base.Channel.AddEmployeesToReportParametersByGroups(request);
        }
        
        /// <summary>
        /// Takes group ids, yet the operation it sends is AddEmployeesToReportParametersByGroups
        /// rather than the group addition. Mixing up the two calls still compiles, because the
        /// argument types match.
        /// </summary>
        public void AddEmployeesToReportParametersByGroups(string reportId, string[] employeeGroupIds) {
            AddEmployeesToReportParametersByGroupsRequest inValue = new AddEmployeesToReportParametersByGroupsRequest();
            inValue.reportId = reportId;
            inValue.employeeGroupIds = employeeGroupIds;
            ((ILNetworkConfigurationService)(this)).AddEmployeesToReportParametersByGroups(inValue);
        }
        
        /// <summary>
        /// The channel's Task is returned unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmployeesToReportParametersByGroupsResponse> ILNetworkConfigurationService.AddEmployeesToReportParametersByGroupsAsync(AddEmployeesToReportParametersByGroupsRequest request) {
            return base.Channel.AddEmployeesToReportParametersByGroupsAsync(request);
        }
        
        /// <summary>
        /// Task form of the add-employees-by-groups operation, packing the same two fields as the
        /// blocking overload.
        /// </summary>
        public System.Threading.Tasks.Task<AddEmployeesToReportParametersByGroupsResponse> AddEmployeesToReportParametersByGroupsAsync(string reportId, string[] employeeGroupIds) {
            AddEmployeesToReportParametersByGroupsRequest inValue = new AddEmployeesToReportParametersByGroupsRequest();
            inValue.reportId = reportId;
            inValue.employeeGroupIds = employeeGroupIds;
            return ((ILNetworkConfigurationService)(this)).AddEmployeesToReportParametersByGroupsAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the tab-number addition. Its request is the only one among these parameter
        /// edits that carries three fields.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmployeesToReportParametersByTabNumbersResponse ILNetworkConfigurationService.AddEmployeesToReportParametersByTabNumbers(AddEmployeesToReportParametersByTabNumbersRequest request) {
            return base.Channel.AddEmployeesToReportParametersByTabNumbers(request);
        }
        
        /// <summary>
        /// emplGroupId goes alongside the int tab-number array. For example, reportId "r1",
        /// emplGroupId "g2" and employeeTabNumersIds {101, 102} produce one request holding all
        /// three values. Nothing is validated or converted locally.
        /// </summary>
        public void AddEmployeesToReportParametersByTabNumbers(string reportId, string emplGroupId, int[] employeeTabNumersIds) {
            AddEmployeesToReportParametersByTabNumbersRequest inValue = new AddEmployeesToReportParametersByTabNumbersRequest();
            inValue.reportId = reportId;
            inValue.emplGroupId = emplGroupId;
            // The parameter name and the request field are both spelled employeeTabNumersIds. The
            // assignment must match the request type's member name exactly.
            inValue.employeeTabNumersIds = employeeTabNumersIds;
            ((ILNetworkConfigurationService)(this)).AddEmployeesToReportParametersByTabNumbers(inValue);
        }
        
        /// <summary>
        /// Task form of the tab-number addition, returned directly from the proxy.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmployeesToReportParametersByTabNumbersResponse> ILNetworkConfigurationService.AddEmployeesToReportParametersByTabNumbersAsync(AddEmployeesToReportParametersByTabNumbersRequest request) {
            return base.Channel.AddEmployeesToReportParametersByTabNumbersAsync(request);
        }
        
        /// <summary>
        /// The three fields are assigned as in the blocking overload, so an edit to one of these
        /// two overloads must be repeated in the other.
        /// </summary>
        public System.Threading.Tasks.Task<AddEmployeesToReportParametersByTabNumbersResponse> AddEmployeesToReportParametersByTabNumbersAsync(string reportId, string emplGroupId, int[] employeeTabNumersIds) {
            AddEmployeesToReportParametersByTabNumbersRequest inValue = new AddEmployeesToReportParametersByTabNumbersRequest();
            inValue.reportId = reportId;
            inValue.emplGroupId = emplGroupId;
            inValue.employeeTabNumersIds = employeeTabNumersIds;
            return ((ILNetworkConfigurationService)(this)).AddEmployeesToReportParametersByTabNumbersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the removal of employee groups from the report parameters.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveEmployeeGroupsFromReportParametersResponse ILNetworkConfigurationService.RemoveEmployeeGroupsFromReportParameters(RemoveEmployeeGroupsFromReportParametersRequest request) {
            return base.Channel.RemoveEmployeeGroupsFromReportParameters(request);
        }
        
        /// <summary>
        /// This call removes the listed groups. RemoveEmployeeFromReportParametersByGroups below
        /// takes the same arguments but sends a different request type.
        /// </summary>
        public void RemoveEmployeeGroupsFromReportParameters(string reportId, string[] employeeGroupIds) {
            RemoveEmployeeGroupsFromReportParametersRequest inValue = new RemoveEmployeeGroupsFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.employeeGroupIds = employeeGroupIds;
            ((ILNetworkConfigurationService)(this)).RemoveEmployeeGroupsFromReportParameters(inValue);
        }
        
        /// <summary>
        /// The channel's Task for the group removal is passed back unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveEmployeeGroupsFromReportParametersResponse> ILNetworkConfigurationService.RemoveEmployeeGroupsFromReportParametersAsync(RemoveEmployeeGroupsFromReportParametersRequest request) {
            return base.Channel.RemoveEmployeeGroupsFromReportParametersAsync(request);
        }
        
        /// <summary>
        /// Task form of the group removal. Nothing is awaited here.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveEmployeeGroupsFromReportParametersResponse> RemoveEmployeeGroupsFromReportParametersAsync(string reportId, string[] employeeGroupIds) {
            RemoveEmployeeGroupsFromReportParametersRequest inValue = new RemoveEmployeeGroupsFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.employeeGroupIds = employeeGroupIds;
            return ((ILNetworkConfigurationService)(this)).RemoveEmployeeGroupsFromReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the removal of employees selected by group.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveEmployeeFromReportParametersByGroupsResponse ILNetworkConfigurationService.RemoveEmployeeFromReportParametersByGroups(RemoveEmployeeFromReportParametersByGroupsRequest request) {
            return base.Channel.RemoveEmployeeFromReportParametersByGroups(request);
        }
        
        /// <summary>
        /// Has the same (reportId, employeeGroupIds) signature as the group removal above. The
        /// request type alone tells the service which operation to run.
        /// </summary>
        public void RemoveEmployeeFromReportParametersByGroups(string reportId, string[] employeeGroupIds) {
            RemoveEmployeeFromReportParametersByGroupsRequest inValue = new RemoveEmployeeFromReportParametersByGroupsRequest();
            inValue.reportId = reportId;
            inValue.employeeGroupIds = employeeGroupIds;
            ((ILNetworkConfigurationService)(this)).RemoveEmployeeFromReportParametersByGroups(inValue);
        }
        
        /// <summary>
        /// Task form, returned straight from the channel proxy.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveEmployeeFromReportParametersByGroupsResponse> ILNetworkConfigurationService.RemoveEmployeeFromReportParametersByGroupsAsync(RemoveEmployeeFromReportParametersByGroupsRequest request) {
            return base.Channel.RemoveEmployeeFromReportParametersByGroupsAsync(request);
        }
        
        /// <summary>
        /// Builds the by-groups removal request and returns the proxy's Task, whose response object
        /// goes to the caller unread.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveEmployeeFromReportParametersByGroupsResponse> RemoveEmployeeFromReportParametersByGroupsAsync(string reportId, string[] employeeGroupIds) {
            RemoveEmployeeFromReportParametersByGroupsRequest inValue = new RemoveEmployeeFromReportParametersByGroupsRequest();
            inValue.reportId = reportId;
            inValue.employeeGroupIds = employeeGroupIds;
            return ((ILNetworkConfigurationService)(this)).RemoveEmployeeFromReportParametersByGroupsAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the addition of individual employees by id.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmployeesToReportParametersResponse ILNetworkConfigurationService.AddEmployeesToReportParameters(AddEmployeesToReportParametersRequest request) {
            return base.Channel.AddEmployeesToReportParameters(request);
        }
        
        /// <summary>
        /// Takes employee ids rather than group ids. Null or empty arrays are forwarded without any
        /// local check.
        /// </summary>
        public void AddEmployeesToReportParameters(string reportId, string[] employeeIds) {
            AddEmployeesToReportParametersRequest inValue = new AddEmployeesToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.employeeIds = employeeIds;
            ((ILNetworkConfigurationService)(this)).AddEmployeesToReportParameters(inValue);
        }
        
        /// <summary>
        /// The proxy's Task for the employee addition is returned as is.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmployeesToReportParametersResponse> ILNetworkConfigurationService.AddEmployeesToReportParametersAsync(AddEmployeesToReportParametersRequest request) {
            return base.Channel.AddEmployeesToReportParametersAsync(request);
        }
        
        /// <summary>
        /// Task form of the employee addition. Its request fields match those set in the blocking
        /// overload.
        /// </summary>
        public System.Threading.Tasks.Task<AddEmployeesToReportParametersResponse> AddEmployeesToReportParametersAsync(string reportId, string[] employeeIds) {
            AddEmployeesToReportParametersRequest inValue = new AddEmployeesToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.employeeIds = employeeIds;
            return ((ILNetworkConfigurationService)(this)).AddEmployeesToReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the removal of individual employees by id.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveEmployeesFromReportParametersResponse ILNetworkConfigurationService.RemoveEmployeesFromReportParameters(RemoveEmployeesFromReportParametersRequest request) {
            return base.Channel.RemoveEmployeesFromReportParameters(request);
        }
        
        /// <summary>
        /// Blocking removal. The response is dropped, and failures reach the caller only as
        /// exceptions from the channel.
        /// </summary>
        public void RemoveEmployeesFromReportParameters(string reportId, string[] employeeIds) {
            RemoveEmployeesFromReportParametersRequest inValue = new RemoveEmployeesFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.employeeIds = employeeIds;
            ((ILNetworkConfigurationService)(this)).RemoveEmployeesFromReportParameters(inValue);
        }
        
        /// <summary>
        /// Task form of the employee removal, passed through unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveEmployeesFromReportParametersResponse> ILNetworkConfigurationService.RemoveEmployeesFromReportParametersAsync(RemoveEmployeesFromReportParametersRequest request) {
            return base.Channel.RemoveEmployeesFromReportParametersAsync(request);
        }
        
        /// <summary>
        /// Packs reportId and employeeIds and returns without awaiting the channel's Task.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveEmployeesFromReportParametersResponse> RemoveEmployeesFromReportParametersAsync(string reportId, string[] employeeIds) {
            RemoveEmployeesFromReportParametersRequest inValue = new RemoveEmployeesFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.employeeIds = employeeIds;
            return ((ILNetworkConfigurationService)(this)).RemoveEmployeesFromReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the work-zone addition to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddWorkZonesToReportParametersResponse ILNetworkConfigurationService.AddWorkZonesToReportParameters(AddWorkZonesToReportParametersRequest request) {
            return base.Channel.AddWorkZonesToReportParameters(request);
        }
        
        /// <summary>
        /// Adds the workZoneIds entries to the report's parameters. Each call sends its entire
        /// array in a single request.
        /// </summary>
        public void AddWorkZonesToReportParameters(string reportId, string[] workZoneIds) {
            AddWorkZonesToReportParametersRequest inValue = new AddWorkZonesToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.workZoneIds = workZoneIds;
            ((ILNetworkConfigurationService)(this)).AddWorkZonesToReportParameters(inValue);
        }
        
        /// <summary>
        /// The work-zone addition's Task comes straight from the proxy.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddWorkZonesToReportParametersResponse> ILNetworkConfigurationService.AddWorkZonesToReportParametersAsync(AddWorkZonesToReportParametersRequest request) {
            return base.Channel.AddWorkZonesToReportParametersAsync(request);
        }
        
        /// <summary>
        /// Task form of the work-zone addition, built from the same two fields as the blocking
        /// form.
        /// </summary>
        public System.Threading.Tasks.Task<AddWorkZonesToReportParametersResponse> AddWorkZonesToReportParametersAsync(string reportId, string[] workZoneIds) {
            AddWorkZonesToReportParametersRequest inValue = new AddWorkZonesToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.workZoneIds = workZoneIds;
            return ((ILNetworkConfigurationService)(this)).AddWorkZonesToReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the work-zone removal to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveWorkZonesFromReportParametersResponse ILNetworkConfigurationService.RemoveWorkZonesFromReportParameters(RemoveWorkZonesFromReportParametersRequest request) {
            return base.Channel.RemoveWorkZonesFromReportParameters(request);
        }
        
        /// <summary>
        /// The array argument is named vehicleIds and fills the request's vehicleIds field.
        /// Renaming only the parameter is harmless, but the field assignment must keep the request
        /// type's member name.
        /// </summary>
        public void RemoveWorkZonesFromReportParameters(string reportId, string[] vehicleIds) {
            RemoveWorkZonesFromReportParametersRequest inValue = new RemoveWorkZonesFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.vehicleIds = vehicleIds;
            ((ILNetworkConfigurationService)(this)).RemoveWorkZonesFromReportParameters(inValue);
        }
        
        /// <summary>
        /// Task form of the work-zone removal, returned unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveWorkZonesFromReportParametersResponse> ILNetworkConfigurationService.RemoveWorkZonesFromReportParametersAsync(RemoveWorkZonesFromReportParametersRequest request) {
            return base.Channel.RemoveWorkZonesFromReportParametersAsync(request);
        }
        
        /// <summary>
        /// Builds the same reportId/vehicleIds removal request as the blocking overload and returns
        /// the proxy's Task.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveWorkZonesFromReportParametersResponse> RemoveWorkZonesFromReportParametersAsync(string reportId, string[] vehicleIds) {
            RemoveWorkZonesFromReportParametersRequest inValue = new RemoveWorkZonesFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.vehicleIds = vehicleIds;
            return ((ILNetworkConfigurationService)(this)).RemoveWorkZonesFromReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the vehicle-type addition to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddVehicleTypesToReportParametersResponse ILNetworkConfigurationService.AddVehicleTypesToReportParameters(AddVehicleTypesToReportParametersRequest request) {
            return base.Channel.AddVehicleTypesToReportParameters(request);
        }
        
        /// <summary>
        /// Here too the array is named vehicleIds, and it is stored in the request's vehicleIds
        /// field unchanged.
        /// </summary>
        public void AddVehicleTypesToReportParameters(string reportId, string[] vehicleIds) {
            AddVehicleTypesToReportParametersRequest inValue = new AddVehicleTypesToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.vehicleIds = vehicleIds;
            ((ILNetworkConfigurationService)(this)).AddVehicleTypesToReportParameters(inValue);
        }
        
        /// <summary>
        /// The proxy's Task for the vehicle-type addition is passed back as is.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddVehicleTypesToReportParametersResponse> ILNetworkConfigurationService.AddVehicleTypesToReportParametersAsync(AddVehicleTypesToReportParametersRequest request) {
            return base.Channel.AddVehicleTypesToReportParametersAsync(request);
        }
        
        /// <summary>
        /// Task form of the vehicle-type addition. No awaiting or unwrapping is done here.
        /// </summary>
        public System.Threading.Tasks.Task<AddVehicleTypesToReportParametersResponse> AddVehicleTypesToReportParametersAsync(string reportId, string[] vehicleIds) {
            AddVehicleTypesToReportParametersRequest inValue = new AddVehicleTypesToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.vehicleIds = vehicleIds;
            return ((ILNetworkConfigurationService)(this)).AddVehicleTypesToReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the vehicle-type removal to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveVehicleTypesFromReportParametersResponse ILNetworkConfigurationService.RemoveVehicleTypesFromReportParameters(RemoveVehicleTypesFromReportParametersRequest request) {
            return base.Channel.RemoveVehicleTypesFromReportParameters(request);
        }
        
        /// <summary>
        /// Blocking removal of vehicle types. Its argument shape matches the addition above, so the
        /// request type is the only thing that separates the two operations.
        /// </summary>
        public void RemoveVehicleTypesFromReportParameters(string reportId, string[] vehicleIds) {
            RemoveVehicleTypesFromReportParametersRequest inValue = new RemoveVehicleTypesFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.vehicleIds = vehicleIds;
            ((ILNetworkConfigurationService)(this)).RemoveVehicleTypesFromReportParameters(inValue);
        }
        
        /// <summary>
        /// The channel's Task is returned directly.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveVehicleTypesFromReportParametersResponse> ILNetworkConfigurationService.RemoveVehicleTypesFromReportParametersAsync(RemoveVehicleTypesFromReportParametersRequest request) {
            return base.Channel.RemoveVehicleTypesFromReportParametersAsync(request);
        }
        
        /// <summary>
        /// Task form of the vehicle-type removal, built from the same two fields as the blocking
        /// form.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveVehicleTypesFromReportParametersResponse> RemoveVehicleTypesFromReportParametersAsync(string reportId, string[] vehicleIds) {
            RemoveVehicleTypesFromReportParametersRequest inValue = new RemoveVehicleTypesFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.vehicleIds = vehicleIds;
            return ((ILNetworkConfigurationService)(this)).RemoveVehicleTypesFromReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the vehicle addition to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddVehiclesToReportParametersResponse ILNetworkConfigurationService.AddVehiclesToReportParameters(AddVehiclesToReportParametersRequest request) {
            return base.Channel.AddVehiclesToReportParameters(request);
        }
        
        /// <summary>
        /// Adds the listed vehicle ids to one report's parameters. The blocking call discards the
        /// response message.
        /// </summary>
        public void AddVehiclesToReportParameters(string reportId, string[] vehicleIds) {
            AddVehiclesToReportParametersRequest inValue = new AddVehiclesToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.vehicleIds = vehicleIds;
            ((ILNetworkConfigurationService)(this)).AddVehiclesToReportParameters(inValue);
        }
        
        /// <summary>
        /// As an explicit interface member, this Task form can be reached only through an
        /// ILNetworkConfigurationService reference, so code holding the class type must cast before
        /// passing a request object.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddVehiclesToReportParametersResponse> ILNetworkConfigurationService.AddVehiclesToReportParametersAsync(AddVehiclesToReportParametersRequest request) {
            return base.Channel.AddVehiclesToReportParametersAsync(request);
        }
    }
}
