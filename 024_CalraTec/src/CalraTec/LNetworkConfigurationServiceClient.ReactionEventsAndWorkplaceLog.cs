/*
 * Wraps a remote configuration service in a client proxy whose calls go through the shared
 * ClientBase channel. The calls add and remove vehicles on report parameters, manage reaction
 * events and the employees, employee groups, drivers and log message subtypes linked to them, and
 * change a workplace's switched-off subtypes and drivers and its remote terminal settings. Each
 * operation follows one path. A public overload takes plain arguments, packs them into a request
 * object and calls the matching explicit interface member through a cast of this. That member
 * hands the request to base.Channel and returns the service's response. The channel is the only
 * state these members share, and no call depends on another having run first.
 */
namespace CalraTec {
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<ILNetworkConfigurationService>, ILNetworkConfigurationService {
        
        /// <summary>
        /// Async counterpart for adding vehicles to a report's parameters. It returns the task for
        /// the whole response wrapper rather than an unwrapped value, so awaiting callers get
        /// AddVehiclesToReportParametersResponse itself. Neither reportId nor vehicleIds is checked
        /// for null or emptiness here, so any validation is left to the service.
        /// </summary>
        public System.Threading.Tasks.Task<AddVehiclesToReportParametersResponse> AddVehiclesToReportParametersAsync(string reportId, string[] vehicleIds) {
            // The request object is built fresh on each call and never reused, so concurrent calls
            // from different callers do not share a request instance.
            AddVehiclesToReportParametersRequest inValue = new AddVehiclesToReportParametersRequest();
            inValue.reportId = reportId;
            inValue.vehicleIds = vehicleIds;
            // The cast to ILNetworkConfigurationService is required because the request-taking
            // overload is implemented explicitly and so can only be reached through the interface
            // type. Without it, overload resolution finds only the public (string, string[])
            // signature and the call would not compile.
            return ((ILNetworkConfigurationService)(this)).AddVehiclesToReportParametersAsync(inValue);
        }
        
        /// <summary>
        /// Explicit interface member that forwards the already-built request object unchanged to
        /// the channel. Any communication failure or service fault surfaces here as an exception
        /// from the channel call, before the public wrapper can act on a response. The
        /// EditorBrowsable Advanced attribute asks editors to hide this member from default
        /// completion lists, steering callers toward the plain-argument overload.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveVehiclesFromReportParametersResponse ILNetworkConfigurationService.RemoveVehiclesFromReportParameters(RemoveVehiclesFromReportParametersRequest request) {
            return base.Channel.RemoveVehiclesFromReportParameters(request);
        }
        
        /// <summary>
        /// Synchronous removal of vehicles from a report's parameters. The channel's response is
        /// discarded, so returning normally is the only sign of success. The vehicleIds array
        /// reference is stored in the request as passed, and this method makes no copy of it.
        /// </summary>
        public void RemoveVehiclesFromReportParameters(string reportId, string[] vehicleIds) {
            RemoveVehiclesFromReportParametersRequest inValue = new RemoveVehiclesFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.vehicleIds = vehicleIds;
            ((ILNetworkConfigurationService)(this)).RemoveVehiclesFromReportParameters(inValue);
        }
        
        /// <summary>
        /// Returns the channel's task directly without awaiting it, so no continuation runs inside
        /// this proxy and the task's outcome reaches the caller untouched.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveVehiclesFromReportParametersResponse> ILNetworkConfigurationService.RemoveVehiclesFromReportParametersAsync(RemoveVehiclesFromReportParametersRequest request) {
            return base.Channel.RemoveVehiclesFromReportParametersAsync(request);
        }
        
        /// <summary>
        /// Async removal keyed the same way as the synchronous form, by reportId plus vehicleIds.
        /// Because the array is passed by reference and not copied here, changing it before the
        /// request is serialized could change what gets sent.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveVehiclesFromReportParametersResponse> RemoveVehiclesFromReportParametersAsync(string reportId, string[] vehicleIds) {
            RemoveVehiclesFromReportParametersRequest inValue = new RemoveVehiclesFromReportParametersRequest();
            inValue.reportId = reportId;
            inValue.vehicleIds = vehicleIds;
            return ((ILNetworkConfigurationService)(this)).RemoveVehiclesFromReportParametersAsync(inValue);
        }

        /// <summary>
        /// Explicit member for creating a reaction event; it is the only synchronous path in this
        /// group whose response carries a value the public wrapper reads.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddReactionEventResponse ILNetworkConfigurationService.AddReactionEvent(AddReactionEventRequest request) {
            return base.Channel.AddReactionEvent(request);
        }
        
        /// <summary>
        /// Creates a reaction event under the given reactionId, with the chosen ReactionEventType
        /// and its ReactionEventSaveData payload. Unlike the void operations around it, it returns
        /// a string read from the response, AddReactionEventResult, after the blocking call
        /// completes.
        /// </summary>
        public string AddReactionEvent(string reactionId, ReactionEventType eventType, ReactionEventSaveData data) {
            AddReactionEventRequest inValue = new AddReactionEventRequest();
            inValue.reactionId = reactionId;
            inValue.eventType = eventType;
            inValue.data = data;
            // The response is kept in retVal rather than discarded, because its single result
            // field is what the public method returns.
            AddReactionEventResponse retVal = ((ILNetworkConfigurationService)(this)).AddReactionEvent(inValue);
            // Only AddReactionEventResult is passed back; any other content of the response
            // wrapper is dropped. If the service sends no result, whatever the deserialized field
            // holds, possibly null, is returned unchanged.
            return retVal.AddReactionEventResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddReactionEventResponse> ILNetworkConfigurationService.AddReactionEventAsync(AddReactionEventRequest request) {
            return base.Channel.AddReactionEventAsync(request);
        }
        
        /// <summary>
        /// Unlike the synchronous AddReactionEvent, this returns the whole
        /// AddReactionEventResponse, so after awaiting, the caller must read AddReactionEventResult
        /// to get the string that the blocking form returns directly.
        /// </summary>
        public System.Threading.Tasks.Task<AddReactionEventResponse> AddReactionEventAsync(string reactionId, ReactionEventType eventType, ReactionEventSaveData data) {
            AddReactionEventRequest inValue = new AddReactionEventRequest();
            inValue.reactionId = reactionId;
            inValue.eventType = eventType;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).AddReactionEventAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for saving the shared data of a reaction event; it hands the request to
        /// the channel and returns the reply.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveReactionEventCommonDataResponse ILNetworkConfigurationService.SaveReactionEventCommonData(SaveReactionEventCommonDataRequest request) {
            return base.Channel.SaveReactionEventCommonData(request);
        }
        
        /// <summary>
        /// Saves ReactionEventSaveData against an existing item identified by id. The request field
        /// is named id rather than eventId, and the same payload type is used as in
        /// AddReactionEvent, so one data object can serve both creating and later updating.
        /// </summary>
        public void SaveReactionEventCommonData(string id, ReactionEventSaveData data) {
            SaveReactionEventCommonDataRequest inValue = new SaveReactionEventCommonDataRequest();
            inValue.id = id;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SaveReactionEventCommonData(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveReactionEventCommonDataResponse> ILNetworkConfigurationService.SaveReactionEventCommonDataAsync(SaveReactionEventCommonDataRequest request) {
            return base.Channel.SaveReactionEventCommonDataAsync(request);
        }
        
        /// <summary>
        /// Async form of the common-data save. The response wrapper is returned as-is, and no check
        /// here ensures that id or data is non-null.
        /// </summary>
        public System.Threading.Tasks.Task<SaveReactionEventCommonDataResponse> SaveReactionEventCommonDataAsync(string id, ReactionEventSaveData data) {
            SaveReactionEventCommonDataRequest inValue = new SaveReactionEventCommonDataRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveReactionEventCommonDataAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for deleting reaction events in bulk; it passes only the identifier
        /// array, with no owning reaction or workplace id.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveReactionEventsResponse ILNetworkConfigurationService.RemoveReactionEvents(RemoveReactionEventsRequest request) {
            return base.Channel.RemoveReactionEvents(request);
        }
        
        /// <summary>
        /// Removes every event whose id appears in eventIds with one service call instead of one
        /// per event. What the service does with an empty array, a null array or duplicate ids is
        /// not decided here.
        /// </summary>
        public void RemoveReactionEvents(string[] eventIds) {
            RemoveReactionEventsRequest inValue = new RemoveReactionEventsRequest();
            inValue.eventIds = eventIds;
            ((ILNetworkConfigurationService)(this)).RemoveReactionEvents(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveReactionEventsResponse> ILNetworkConfigurationService.RemoveReactionEventsAsync(RemoveReactionEventsRequest request) {
            return base.Channel.RemoveReactionEventsAsync(request);
        }
        
        /// <summary>
        /// Async bulk removal. Since only the Task of RemoveReactionEventsResponse comes back,
        /// callers that need to know the deletion finished must await or otherwise observe the
        /// task.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveReactionEventsResponse> RemoveReactionEventsAsync(string[] eventIds) {
            RemoveReactionEventsRequest inValue = new RemoveReactionEventsRequest();
            inValue.eventIds = eventIds;
            return ((ILNetworkConfigurationService)(this)).RemoveReactionEventsAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member linking individual employees to a reaction event.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmployeesToReactionEventResponse ILNetworkConfigurationService.AddEmployeesToReactionEvent(AddEmployeesToReactionEventRequest request) {
            return base.Channel.AddEmployeesToReactionEvent(request);
        }
        
        /// <summary>
        /// Adds the listed employeeIds to the event named by eventId in one request. This is the
        /// direct, per-employee way to link people, apart from the group-based variants further
        /// down.
        /// </summary>
        public void AddEmployeesToReactionEvent(string eventId, string[] employeeIds) {
            AddEmployeesToReactionEventRequest inValue = new AddEmployeesToReactionEventRequest();
            inValue.eventId = eventId;
            inValue.employeeIds = employeeIds;
            ((ILNetworkConfigurationService)(this)).AddEmployeesToReactionEvent(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmployeesToReactionEventResponse> ILNetworkConfigurationService.AddEmployeesToReactionEventAsync(AddEmployeesToReactionEventRequest request) {
            return base.Channel.AddEmployeesToReactionEventAsync(request);
        }
        
        /// <summary>
        /// Async form of adding employees. It builds the same request shape as the synchronous
        /// method and returns the response task without inspecting it.
        /// </summary>
        public System.Threading.Tasks.Task<AddEmployeesToReactionEventResponse> AddEmployeesToReactionEventAsync(string eventId, string[] employeeIds) {
            AddEmployeesToReactionEventRequest inValue = new AddEmployeesToReactionEventRequest();
            inValue.eventId = eventId;
            inValue.employeeIds = employeeIds;
            return ((ILNetworkConfigurationService)(this)).AddEmployeesToReactionEventAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member that undoes AddEmployeesToReactionEvent for the given employee ids.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveEmployeesFromReactionEventResponse ILNetworkConfigurationService.RemoveEmployeesFromReactionEvent(RemoveEmployeesFromReactionEventRequest request) {
            return base.Channel.RemoveEmployeesFromReactionEvent(request);
        }
        
        /// <summary>
        /// Removes individual employees from an event. It mirrors the add call, using the same
        /// eventId and employeeIds fields on its own request type.
        /// </summary>
        public void RemoveEmployeesFromReactionEvent(string eventId, string[] employeeIds) {
            RemoveEmployeesFromReactionEventRequest inValue = new RemoveEmployeesFromReactionEventRequest();
            inValue.eventId = eventId;
            inValue.employeeIds = employeeIds;
            ((ILNetworkConfigurationService)(this)).RemoveEmployeesFromReactionEvent(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveEmployeesFromReactionEventResponse> ILNetworkConfigurationService.RemoveEmployeesFromReactionEventAsync(RemoveEmployeesFromReactionEventRequest request) {
            return base.Channel.RemoveEmployeesFromReactionEventAsync(request);
        }
        
        /// <summary>
        /// Async removal of individual employees, returning the raw response task.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveEmployeesFromReactionEventResponse> RemoveEmployeesFromReactionEventAsync(string eventId, string[] employeeIds) {
            RemoveEmployeesFromReactionEventRequest inValue = new RemoveEmployeesFromReactionEventRequest();
            inValue.eventId = eventId;
            inValue.employeeIds = employeeIds;
            return ((ILNetworkConfigurationService)(this)).RemoveEmployeesFromReactionEventAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for attaching employee groups themselves to an event. It is separate
        /// from AddEmployeesToReactionEventByGroups, even though both take group ids.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmployeeGroupsToReactionEventResponse ILNetworkConfigurationService.AddEmployeeGroupsToReactionEvent(AddEmployeeGroupsToReactionEventRequest request) {
            return base.Channel.AddEmployeeGroupsToReactionEvent(request);
        }
        
        /// <summary>
        /// Links the listed employee groups to the event. Take care not to confuse it with
        /// AddEmployeesToReactionEventByGroups: both send eventId plus employeeGroupIds, but they
        /// use different request types and reach different service operations, so swapping one for
        /// the other changes what the service does.
        /// </summary>
        public void AddEmployeeGroupsToReactionEvent(string eventId, string[] employeeGroupIds) {
            AddEmployeeGroupsToReactionEventRequest inValue = new AddEmployeeGroupsToReactionEventRequest();
            inValue.eventId = eventId;
            inValue.employeeGroupIds = employeeGroupIds;
            ((ILNetworkConfigurationService)(this)).AddEmployeeGroupsToReactionEvent(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmployeeGroupsToReactionEventResponse> ILNetworkConfigurationService.AddEmployeeGroupsToReactionEventAsync(AddEmployeeGroupsToReactionEventRequest request) {
            return base.Channel.AddEmployeeGroupsToReactionEventAsync(request);
        }
        
        /// <summary>
        /// Async form of attaching groups; it has the same argument shape as the ByGroups variant,
        /// so the method name is the only thing telling the two apart at a call site.
        /// </summary>
        public System.Threading.Tasks.Task<AddEmployeeGroupsToReactionEventResponse> AddEmployeeGroupsToReactionEventAsync(string eventId, string[] employeeGroupIds) {
            AddEmployeeGroupsToReactionEventRequest inValue = new AddEmployeeGroupsToReactionEventRequest();
            inValue.eventId = eventId;
            inValue.employeeGroupIds = employeeGroupIds;
            return ((ILNetworkConfigurationService)(this)).AddEmployeeGroupsToReactionEventAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for the group-based employee addition, which takes group ids rather than
        /// employee ids.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmployeesToReactionEventByGroupsResponse ILNetworkConfigurationService.AddEmployeesToReactionEventByGroups(AddEmployeesToReactionEventByGroupsRequest request) {
            return base.Channel.AddEmployeesToReactionEventByGroups(request);
        }
        
        /// <summary>
        /// Sends group ids under the operation named for adding employees by groups. How groups are
        /// turned into employees is decided by the service, not by this proxy. The call is void and
        /// discards the response.
        /// </summary>
        public void AddEmployeesToReactionEventByGroups(string eventId, string[] employeeGroupIds) {
            AddEmployeesToReactionEventByGroupsRequest inValue = new AddEmployeesToReactionEventByGroupsRequest();
            inValue.eventId = eventId;
            inValue.employeeGroupIds = employeeGroupIds;
            ((ILNetworkConfigurationService)(this)).AddEmployeesToReactionEventByGroups(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmployeesToReactionEventByGroupsResponse> ILNetworkConfigurationService.AddEmployeesToReactionEventByGroupsAsync(AddEmployeesToReactionEventByGroupsRequest request) {
            return base.Channel.AddEmployeesToReactionEventByGroupsAsync(request);
        }
        
        /// <summary>
        /// Async group-based employee addition, returning the response wrapper task.
        /// </summary>
        public System.Threading.Tasks.Task<AddEmployeesToReactionEventByGroupsResponse> AddEmployeesToReactionEventByGroupsAsync(string eventId, string[] employeeGroupIds) {
            AddEmployeesToReactionEventByGroupsRequest inValue = new AddEmployeesToReactionEventByGroupsRequest();
            inValue.eventId = eventId;
            inValue.employeeGroupIds = employeeGroupIds;
            return ((ILNetworkConfigurationService)(this)).AddEmployeesToReactionEventByGroupsAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member that detaches employee groups from an event, the reverse of
        /// AddEmployeeGroupsToReactionEvent.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveEmployeeGroupsFromReactionEventResponse ILNetworkConfigurationService.RemoveEmployeeGroupsFromReactionEvent(RemoveEmployeeGroupsFromReactionEventRequest request) {
            return base.Channel.RemoveEmployeeGroupsFromReactionEvent(request);
        }
        
        /// <summary>
        /// Removes the listed groups from the event. Its request type differs from
        /// RemoveEmployeeFromReactionEventByGroups, though both carry eventId and employeeGroupIds.
        /// </summary>
        public void RemoveEmployeeGroupsFromReactionEvent(string eventId, string[] employeeGroupIds) {
            RemoveEmployeeGroupsFromReactionEventRequest inValue = new RemoveEmployeeGroupsFromReactionEventRequest();
            inValue.eventId = eventId;
            inValue.employeeGroupIds = employeeGroupIds;
            ((ILNetworkConfigurationService)(this)).RemoveEmployeeGroupsFromReactionEvent(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveEmployeeGroupsFromReactionEventResponse> ILNetworkConfigurationService.RemoveEmployeeGroupsFromReactionEventAsync(RemoveEmployeeGroupsFromReactionEventRequest request) {
            return base.Channel.RemoveEmployeeGroupsFromReactionEventAsync(request);
        }
        
        /// <summary>
        /// Async group removal, returning the channel's task unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveEmployeeGroupsFromReactionEventResponse> RemoveEmployeeGroupsFromReactionEventAsync(string eventId, string[] employeeGroupIds) {
            RemoveEmployeeGroupsFromReactionEventRequest inValue = new RemoveEmployeeGroupsFromReactionEventRequest();
            inValue.eventId = eventId;
            inValue.employeeGroupIds = employeeGroupIds;
            return ((ILNetworkConfigurationService)(this)).RemoveEmployeeGroupsFromReactionEventAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for the group-based employee removal. Note the singular Employee in this
        /// operation's name, unlike the plural used in the matching add operation.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveEmployeeFromReactionEventByGroupsResponse ILNetworkConfigurationService.RemoveEmployeeFromReactionEventByGroups(RemoveEmployeeFromReactionEventByGroupsRequest request) {
            return base.Channel.RemoveEmployeeFromReactionEventByGroups(request);
        }
        
        /// <summary>
        /// Despite the singular name, it takes an array of group ids, not one employee id, and
        /// sends them as employeeGroupIds for the event. Callers looking for it by symmetry with
        /// AddEmployeesToReactionEventByGroups need this exact spelling.
        /// </summary>
        public void RemoveEmployeeFromReactionEventByGroups(string eventId, string[] employeeGroupIds) {
            RemoveEmployeeFromReactionEventByGroupsRequest inValue = new RemoveEmployeeFromReactionEventByGroupsRequest();
            inValue.eventId = eventId;
            inValue.employeeGroupIds = employeeGroupIds;
            ((ILNetworkConfigurationService)(this)).RemoveEmployeeFromReactionEventByGroups(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveEmployeeFromReactionEventByGroupsResponse> ILNetworkConfigurationService.RemoveEmployeeFromReactionEventByGroupsAsync(RemoveEmployeeFromReactionEventByGroupsRequest request) {
            return base.Channel.RemoveEmployeeFromReactionEventByGroupsAsync(request);
        }
        
        /// <summary>
        /// Async group-based employee removal. The singular name carries over, and the argument is
        /// still an array of group ids.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveEmployeeFromReactionEventByGroupsResponse> RemoveEmployeeFromReactionEventByGroupsAsync(string eventId, string[] employeeGroupIds) {
            RemoveEmployeeFromReactionEventByGroupsRequest inValue = new RemoveEmployeeFromReactionEventByGroupsRequest();
            inValue.eventId = eventId;
            inValue.employeeGroupIds = employeeGroupIds;
            return ((ILNetworkConfigurationService)(this)).RemoveEmployeeFromReactionEventByGroupsAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for linking drivers to a reaction event.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddDriversToReactionEventResponse ILNetworkConfigurationService.AddDriversToReactionEvent(AddDriversToReactionEventRequest request) {
            return base.Channel.AddDriversToReactionEvent(request);
        }
        
        /// <summary>
        /// Adds driverIds to the event named by eventId. The same driverIds field name also appears
        /// in the workplace switched-off driver requests below, but those are keyed by workplaceId,
        /// so the two lists are separate targets.
        /// </summary>
        public void AddDriversToReactionEvent(string eventId, string[] driverIds) {
            AddDriversToReactionEventRequest inValue = new AddDriversToReactionEventRequest();
            inValue.eventId = eventId;
            inValue.driverIds = driverIds;
            ((ILNetworkConfigurationService)(this)).AddDriversToReactionEvent(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddDriversToReactionEventResponse> ILNetworkConfigurationService.AddDriversToReactionEventAsync(AddDriversToReactionEventRequest request) {
            return base.Channel.AddDriversToReactionEventAsync(request);
        }
        
        /// <summary>
        /// Async driver addition, returning the response task.
        /// </summary>
        public System.Threading.Tasks.Task<AddDriversToReactionEventResponse> AddDriversToReactionEventAsync(string eventId, string[] driverIds) {
            AddDriversToReactionEventRequest inValue = new AddDriversToReactionEventRequest();
            inValue.eventId = eventId;
            inValue.driverIds = driverIds;
            return ((ILNetworkConfigurationService)(this)).AddDriversToReactionEventAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for unlinking drivers from a reaction event.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveDriversFromReactionEventResponse ILNetworkConfigurationService.RemoveDriversFromReactionEvent(RemoveDriversFromReactionEventRequest request) {
            return base.Channel.RemoveDriversFromReactionEvent(request);
        }
        
        /// <summary>
        /// Removes the listed drivers from the event. The request is built like the add call but
        /// uses RemoveDriversFromReactionEventRequest.
        /// </summary>
        public void RemoveDriversFromReactionEvent(string eventId, string[] driverIds) {
            RemoveDriversFromReactionEventRequest inValue = new RemoveDriversFromReactionEventRequest();
            inValue.eventId = eventId;
            inValue.driverIds = driverIds;
            ((ILNetworkConfigurationService)(this)).RemoveDriversFromReactionEvent(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveDriversFromReactionEventResponse> ILNetworkConfigurationService.RemoveDriversFromReactionEventAsync(RemoveDriversFromReactionEventRequest request) {
            return base.Channel.RemoveDriversFromReactionEventAsync(request);
        }
        
        /// <summary>
        /// Async driver removal.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveDriversFromReactionEventResponse> RemoveDriversFromReactionEventAsync(string eventId, string[] driverIds) {
            RemoveDriversFromReactionEventRequest inValue = new RemoveDriversFromReactionEventRequest();
            inValue.eventId = eventId;
            inValue.driverIds = driverIds;
            return ((ILNetworkConfigurationService)(this)).RemoveDriversFromReactionEventAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for attaching log message subtypes to a reaction event.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddLogMessageSubtypesToReactionEventResponse ILNetworkConfigurationService.AddLogMessageSubtypesToReactionEvent(AddLogMessageSubtypesToReactionEventRequest request) {
            return base.Channel.AddLogMessageSubtypesToReactionEvent(request);
        }
        
        /// <summary>
        /// Sends an array of LogMsgSubType values rather than string ids, so the enum values must
        /// be ones the service contract accepts. An array that is null or empty is passed through
        /// unchecked.
        /// </summary>
        public void AddLogMessageSubtypesToReactionEvent(string eventId, LogMsgSubType[] subtypes) {
            AddLogMessageSubtypesToReactionEventRequest inValue = new AddLogMessageSubtypesToReactionEventRequest();
            inValue.eventId = eventId;
            inValue.subtypes = subtypes;
            ((ILNetworkConfigurationService)(this)).AddLogMessageSubtypesToReactionEvent(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddLogMessageSubtypesToReactionEventResponse> ILNetworkConfigurationService.AddLogMessageSubtypesToReactionEventAsync(AddLogMessageSubtypesToReactionEventRequest request) {
            return base.Channel.AddLogMessageSubtypesToReactionEventAsync(request);
        }
        
        /// <summary>
        /// Async form of adding subtypes to an event.
        /// </summary>
        public System.Threading.Tasks.Task<AddLogMessageSubtypesToReactionEventResponse> AddLogMessageSubtypesToReactionEventAsync(string eventId, LogMsgSubType[] subtypes) {
            AddLogMessageSubtypesToReactionEventRequest inValue = new AddLogMessageSubtypesToReactionEventRequest();
            inValue.eventId = eventId;
            inValue.subtypes = subtypes;
            return ((ILNetworkConfigurationService)(this)).AddLogMessageSubtypesToReactionEventAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for detaching log message subtypes from a reaction event.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveLogMessageSubtypesFromReactionEventResponse ILNetworkConfigurationService.RemoveLogMessageSubtypesFromReactionEvent(RemoveLogMessageSubtypesFromReactionEventRequest request) {
            return base.Channel.RemoveLogMessageSubtypesFromReactionEvent(request);
        }
        
        /// <summary>
        /// Removes the given LogMsgSubType values from the event, mirroring the add call with the
        /// same eventId and subtypes fields.
        /// </summary>
        public void RemoveLogMessageSubtypesFromReactionEvent(string eventId, LogMsgSubType[] subtypes) {
            RemoveLogMessageSubtypesFromReactionEventRequest inValue = new RemoveLogMessageSubtypesFromReactionEventRequest();
            inValue.eventId = eventId;
            inValue.subtypes = subtypes;
            ((ILNetworkConfigurationService)(this)).RemoveLogMessageSubtypesFromReactionEvent(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveLogMessageSubtypesFromReactionEventResponse> ILNetworkConfigurationService.RemoveLogMessageSubtypesFromReactionEventAsync(RemoveLogMessageSubtypesFromReactionEventRequest request) {
            return base.Channel.RemoveLogMessageSubtypesFromReactionEventAsync(request);
        }
        
        /// <summary>
        /// Async removal of event subtypes.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveLogMessageSubtypesFromReactionEventResponse> RemoveLogMessageSubtypesFromReactionEventAsync(string eventId, LogMsgSubType[] subtypes) {
            RemoveLogMessageSubtypesFromReactionEventRequest inValue = new RemoveLogMessageSubtypesFromReactionEventRequest();
            inValue.eventId = eventId;
            inValue.subtypes = subtypes;
            return ((ILNetworkConfigurationService)(this)).RemoveLogMessageSubtypesFromReactionEventAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for the workplace's switched-off subtype list. It is keyed by
        /// workplaceId rather than an event id.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddSwitchedOffLogMessageSubtypesToWorkplaceResponse ILNetworkConfigurationService.AddSwitchedOffLogMessageSubtypesToWorkplace(AddSwitchedOffLogMessageSubtypesToWorkplaceRequest request) {
            return base.Channel.AddSwitchedOffLogMessageSubtypesToWorkplace(request);
        }
        
        /// <summary>
        /// Adds the given subtypes to a workplace's switched-off list. It uses the same
        /// LogMsgSubType array as the reaction event calls, but a workplaceId target, so the same
        /// values change different settings depending on which method is called.
        /// </summary>
        public void AddSwitchedOffLogMessageSubtypesToWorkplace(string workplaceId, LogMsgSubType[] subtypes) {
            AddSwitchedOffLogMessageSubtypesToWorkplaceRequest inValue = new AddSwitchedOffLogMessageSubtypesToWorkplaceRequest();
            inValue.workplaceId = workplaceId;
            inValue.subtypes = subtypes;
            ((ILNetworkConfigurationService)(this)).AddSwitchedOffLogMessageSubtypesToWorkplace(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddSwitchedOffLogMessageSubtypesToWorkplaceResponse> ILNetworkConfigurationService.AddSwitchedOffLogMessageSubtypesToWorkplaceAsync(AddSwitchedOffLogMessageSubtypesToWorkplaceRequest request) {
            return base.Channel.AddSwitchedOffLogMessageSubtypesToWorkplaceAsync(request);
        }
        
        /// <summary>
        /// Async form of adding switched-off subtypes to a workplace.
        /// </summary>
        public System.Threading.Tasks.Task<AddSwitchedOffLogMessageSubtypesToWorkplaceResponse> AddSwitchedOffLogMessageSubtypesToWorkplaceAsync(string workplaceId, LogMsgSubType[] subtypes) {
            AddSwitchedOffLogMessageSubtypesToWorkplaceRequest inValue = new AddSwitchedOffLogMessageSubtypesToWorkplaceRequest();
            inValue.workplaceId = workplaceId;
            inValue.subtypes = subtypes;
            return ((ILNetworkConfigurationService)(this)).AddSwitchedOffLogMessageSubtypesToWorkplaceAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member that takes subtypes back off the workplace's switched-off list.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveSwitchedOffLogMessageSubtypesFromWorkplaceResponse ILNetworkConfigurationService.RemoveSwitchedOffLogMessageSubtypesFromWorkplace(RemoveSwitchedOffLogMessageSubtypesFromWorkplaceRequest request) {
            return base.Channel.RemoveSwitchedOffLogMessageSubtypesFromWorkplace(request);
        }
        
        /// <summary>
        /// Reverse of AddSwitchedOffLogMessageSubtypesToWorkplace, with the same workplaceId and
        /// subtypes request fields.
        /// </summary>
        public void RemoveSwitchedOffLogMessageSubtypesFromWorkplace(string workplaceId, LogMsgSubType[] subtypes) {
            RemoveSwitchedOffLogMessageSubtypesFromWorkplaceRequest inValue = new RemoveSwitchedOffLogMessageSubtypesFromWorkplaceRequest();
            inValue.workplaceId = workplaceId;
            inValue.subtypes = subtypes;
            ((ILNetworkConfigurationService)(this)).RemoveSwitchedOffLogMessageSubtypesFromWorkplace(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveSwitchedOffLogMessageSubtypesFromWorkplaceResponse> ILNetworkConfigurationService.RemoveSwitchedOffLogMessageSubtypesFromWorkplaceAsync(RemoveSwitchedOffLogMessageSubtypesFromWorkplaceRequest request) {
            return base.Channel.RemoveSwitchedOffLogMessageSubtypesFromWorkplaceAsync(request);
        }
        
        /// <summary>
        /// Async removal from the workplace's switched-off subtype list.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveSwitchedOffLogMessageSubtypesFromWorkplaceResponse> RemoveSwitchedOffLogMessageSubtypesFromWorkplaceAsync(string workplaceId, LogMsgSubType[] subtypes) {
            RemoveSwitchedOffLogMessageSubtypesFromWorkplaceRequest inValue = new RemoveSwitchedOffLogMessageSubtypesFromWorkplaceRequest();
            inValue.workplaceId = workplaceId;
            inValue.subtypes = subtypes;
            return ((ILNetworkConfigurationService)(this)).RemoveSwitchedOffLogMessageSubtypesFromWorkplaceAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for storing remote terminal settings. It is keyed by the id of a
        /// workplace module rather than the workplace itself.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        SetRemoteTerminalSettingsByWorkplaceModuleIdResponse ILNetworkConfigurationService.SetRemoteTerminalSettingsByWorkplaceModuleId(SetRemoteTerminalSettingsByWorkplaceModuleIdRequest request) {
            return base.Channel.SetRemoteTerminalSettingsByWorkplaceModuleId(request);
        }
        
        /// <summary>
        /// Writes a RemoteTerminalSaveData object for the module named by moduleId. The payload
        /// goes in a field called saveData rather than data, which matters when building the
        /// request by hand through the explicit member.
        /// </summary>
        public void SetRemoteTerminalSettingsByWorkplaceModuleId(string moduleId, RemoteTerminalSaveData saveData) {
            SetRemoteTerminalSettingsByWorkplaceModuleIdRequest inValue = new SetRemoteTerminalSettingsByWorkplaceModuleIdRequest();
            inValue.moduleId = moduleId;
            inValue.saveData = saveData;
            ((ILNetworkConfigurationService)(this)).SetRemoteTerminalSettingsByWorkplaceModuleId(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetRemoteTerminalSettingsByWorkplaceModuleIdResponse> ILNetworkConfigurationService.SetRemoteTerminalSettingsByWorkplaceModuleIdAsync(SetRemoteTerminalSettingsByWorkplaceModuleIdRequest request) {
            return base.Channel.SetRemoteTerminalSettingsByWorkplaceModuleIdAsync(request);
        }
        
        /// <summary>
        /// Async settings write, returning the response wrapper task.
        /// </summary>
        public System.Threading.Tasks.Task<SetRemoteTerminalSettingsByWorkplaceModuleIdResponse> SetRemoteTerminalSettingsByWorkplaceModuleIdAsync(string moduleId, RemoteTerminalSaveData saveData) {
            SetRemoteTerminalSettingsByWorkplaceModuleIdRequest inValue = new SetRemoteTerminalSettingsByWorkplaceModuleIdRequest();
            inValue.moduleId = moduleId;
            inValue.saveData = saveData;
            return ((ILNetworkConfigurationService)(this)).SetRemoteTerminalSettingsByWorkplaceModuleIdAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for adding drivers to a workplace's switched-off list.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        AddSwitchedOffLogDriversToWorkplaceResponse ILNetworkConfigurationService.AddSwitchedOffLogDriversToWorkplace(AddSwitchedOffLogDriversToWorkplaceRequest request) {
            return base.Channel.AddSwitchedOffLogDriversToWorkplace(request);
        }
        
        /// <summary>
        /// Adds driverIds to the switched-off list of the workplace named by workplaceId,
        /// separately from any reaction event's driver list.
        /// </summary>
        public void AddSwitchedOffLogDriversToWorkplace(string workplaceId, string[] driverIds) {
            AddSwitchedOffLogDriversToWorkplaceRequest inValue = new AddSwitchedOffLogDriversToWorkplaceRequest();
            inValue.workplaceId = workplaceId;
            inValue.driverIds = driverIds;
            ((ILNetworkConfigurationService)(this)).AddSwitchedOffLogDriversToWorkplace(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddSwitchedOffLogDriversToWorkplaceResponse> ILNetworkConfigurationService.AddSwitchedOffLogDriversToWorkplaceAsync(AddSwitchedOffLogDriversToWorkplaceRequest request) {
            return base.Channel.AddSwitchedOffLogDriversToWorkplaceAsync(request);
        }
        
        /// <summary>
        /// Async form of adding switched-off drivers to a workplace.
        /// </summary>
        public System.Threading.Tasks.Task<AddSwitchedOffLogDriversToWorkplaceResponse> AddSwitchedOffLogDriversToWorkplaceAsync(string workplaceId, string[] driverIds) {
            AddSwitchedOffLogDriversToWorkplaceRequest inValue = new AddSwitchedOffLogDriversToWorkplaceRequest();
            inValue.workplaceId = workplaceId;
            inValue.driverIds = driverIds;
            return ((ILNetworkConfigurationService)(this)).AddSwitchedOffLogDriversToWorkplaceAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member that takes drivers back off a workplace's switched-off list.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveSwitchedOffLogDriversFromWorkplaceResponse ILNetworkConfigurationService.RemoveSwitchedOffLogDriversFromWorkplace(RemoveSwitchedOffLogDriversFromWorkplaceRequest request) {
            return base.Channel.RemoveSwitchedOffLogDriversFromWorkplace(request);
        }
        
        /// <summary>
        /// Reverse of AddSwitchedOffLogDriversToWorkplace. It discards the response, so it returns
        /// normally when the call succeeds and throws on a channel or service error.
        /// </summary>
        public void RemoveSwitchedOffLogDriversFromWorkplace(string workplaceId, string[] driverIds) {
            RemoveSwitchedOffLogDriversFromWorkplaceRequest inValue = new RemoveSwitchedOffLogDriversFromWorkplaceRequest();
            inValue.workplaceId = workplaceId;
            inValue.driverIds = driverIds;
            ((ILNetworkConfigurationService)(this)).RemoveSwitchedOffLogDriversFromWorkplace(inValue);
        }
    }
}
