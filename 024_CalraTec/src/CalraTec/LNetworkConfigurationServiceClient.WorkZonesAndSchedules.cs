/*
 * Forwards work zone, employee group, day type, work schedule, timetable, access point and photo
 * recognition operations from callers to the remote ILNetworkConfigurationService, using the
 * channel that ClientBase supplies. Most operations have a pair of members for each of the
 * synchronous and asynchronous forms. An explicit interface member takes a generated request
 * message and hands it straight to base.Channel, while a public overload takes loose arguments,
 * packs them into that message and reaches the explicit member by casting this to the interface. A
 * few operations have no message and pass their arguments to the channel directly. Nothing here
 * validates, caches or catches anything: arguments and exceptions pass through unchanged, and
 * results are at most unwrapped from their response message.
 */
namespace CalraTec {
    using System;
    
    
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<CalraTec.ILNetworkConfigurationService>, CalraTec.ILNetworkConfigurationService {
        
        /// <summary>
        /// Builds the group request from the two arguments and dispatches it through the interface,
        /// so the message-based implementation of this operation sends it. The returned Task
        /// carries the whole response message rather than an unwrapped value.
        /// </summary>
        public System.Threading.Tasks.Task<AddWorkZonesToEmployeeGroupResponse> AddWorkZonesToEmployeeGroupAsync(string employeeGroupID, string[] workZoneIDs) {
            // The request is a fresh object per call and is never reused. Because of that,
            // concurrent calls on this client do not share message state.
            AddWorkZonesToEmployeeGroupRequest request = new AddWorkZonesToEmployeeGroupRequest();
            request.employeeGroupID = employeeGroupID;
            // The array reference is stored as is, not copied, so the message and the caller hold
            // the same array instance until it is serialized.
            request.workZoneIDs = workZoneIDs;
            // The cast to the interface is what selects the message-taking member. Without it, the
            // call would bind only to this class's public overloads, and none of them accepts the
            // request type.
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkZonesToEmployeeGroupAsync(request);
        }
        
        /// <summary>
        /// The Advanced setting lets editors that honour the attribute hide this message-based
        /// member from completion lists. The public overload below builds the request and routes
        /// back here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveWorkZoneFromEmployeeResponse CalraTec.ILNetworkConfigurationService.RemoveWorkZoneFromEmployee(RemoveWorkZoneFromEmployeeRequest request) {
            // base.Channel is the proxy ClientBase creates for the contract. The request goes out
            // as given and the typed response comes back. Any communication or fault exception
            // propagates to the caller, because nothing here catches it.
            return base.Channel.RemoveWorkZoneFromEmployee(request);
        }
        
        /// <summary>
        /// Synchronous wrapper. It packs employeeID and the zone ID array into a request, sends it
        /// through the explicit member above, and returns once that call returns. The response is
        /// not passed back to the caller.
        /// </summary>
        public void RemoveWorkZoneFromEmployee(string employeeID, string[] workZoneIDs) {
            RemoveWorkZoneFromEmployeeRequest inValue = new RemoveWorkZoneFromEmployeeRequest();
            inValue.employeeID = employeeID;
            inValue.workZoneIDs = workZoneIDs;
            // Calling through the interface rather than base.Channel keeps a single send path for
            // this message type. The explicit member is the only code here that touches the
            // channel for it.
            RemoveWorkZoneFromEmployeeResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveWorkZoneFromEmployee(inValue);
        }
        
        /// <summary>
        /// Async counterpart of the explicit member above. It returns the channel's Task directly,
        /// without awaiting or wrapping it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveWorkZoneFromEmployeeResponse> CalraTec.ILNetworkConfigurationService.RemoveWorkZoneFromEmployeeAsync(RemoveWorkZoneFromEmployeeRequest request) {
            return base.Channel.RemoveWorkZoneFromEmployeeAsync(request);
        }
        
        /// <summary>
        /// The request is built synchronously before the channel call starts. After that,
        /// completion and the full response message reach the caller only through the returned
        /// Task.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveWorkZoneFromEmployeeResponse> RemoveWorkZoneFromEmployeeAsync(string employeeID, string[] workZoneIDs) {
            RemoveWorkZoneFromEmployeeRequest inValue = new RemoveWorkZoneFromEmployeeRequest();
            inValue.employeeID = employeeID;
            inValue.workZoneIDs = workZoneIDs;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveWorkZoneFromEmployeeAsync(inValue);
        }
        
        /// <summary>
        /// Same forwarding as the employee variant, but typed to the group request and response
        /// messages. The two operations therefore cannot be mixed up at compile time.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveWorkZoneFromEmployeeGroupResponse CalraTec.ILNetworkConfigurationService.RemoveWorkZoneFromEmployeeGroup(RemoveWorkZoneFromEmployeeGroupRequest request) {
            return base.Channel.RemoveWorkZoneFromEmployeeGroup(request);
        }
        
        /// <summary>
        /// Mirrors RemoveWorkZoneFromEmployee but fills employeeGroupID, so the same kind of zone
        /// ID array is sent against a group instead of a single employee.
        /// </summary>
        public void RemoveWorkZoneFromEmployeeGroup(string employeeGroupID, string[] workZoneIDs) {
            RemoveWorkZoneFromEmployeeGroupRequest inValue = new RemoveWorkZoneFromEmployeeGroupRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.workZoneIDs = workZoneIDs;
            // Blocks until the synchronous channel call returns. No value comes back to the caller
            // even when the service answers with a response message.
            RemoveWorkZoneFromEmployeeGroupResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveWorkZoneFromEmployeeGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveWorkZoneFromEmployeeGroupResponse> CalraTec.ILNetworkConfigurationService.RemoveWorkZoneFromEmployeeGroupAsync(RemoveWorkZoneFromEmployeeGroupRequest request) {
            // Returns the channel's Task untouched. Awaiting it yields the
            // RemoveWorkZoneFromEmployeeGroupResponse message itself.
            return base.Channel.RemoveWorkZoneFromEmployeeGroupAsync(request);
        }
        
        /// <summary>
        /// Builds the same group request as the synchronous overload and passes back the Task from
        /// the explicit async member. Callers must await it to observe completion.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveWorkZoneFromEmployeeGroupResponse> RemoveWorkZoneFromEmployeeGroupAsync(string employeeGroupID, string[] workZoneIDs) {
            RemoveWorkZoneFromEmployeeGroupRequest inValue = new RemoveWorkZoneFromEmployeeGroupRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.workZoneIDs = workZoneIDs;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveWorkZoneFromEmployeeGroupAsync(inValue);
        }
        
        /// <summary>
        /// This operation has no request message: the three arguments go straight to the channel
        /// method, which takes them as separate parameters. The public method itself is the
        /// interface implementation, with no explicit counterpart.
        /// </summary>
        public void SetUseEmployeeParentWorkZone(string employeeID, bool isUseParentWorkZone, bool partOfCreateOperation) {
            // The partOfCreateOperation flag is forwarded unchanged alongside the bool setting.
            // This client gives neither value any meaning of its own.
            base.Channel.SetUseEmployeeParentWorkZone(employeeID, isUseParentWorkZone, partOfCreateOperation);
        }
        
        /// <summary>
        /// Returns a non-generic Task, because the channel operation yields no response message to
        /// unwrap or pass on.
        /// </summary>
        public System.Threading.Tasks.Task SetUseEmployeeParentWorkZoneAsync(string employeeID, bool isUseParentWorkZone, bool partOfCreateOperation) {
            return base.Channel.SetUseEmployeeParentWorkZoneAsync(employeeID, isUseParentWorkZone, partOfCreateOperation);
        }
        
        /// <summary>
        /// Group form of SetUseEmployeeParentWorkZone. It has the same three-argument direct call,
        /// with employeeGroupID in place of employeeID.
        /// </summary>
        public void SetUseEmployeeGroupParentWorkZone(string employeeGroupID, bool isUseParentWorkZone, bool partOfCreateOperation) {
            base.Channel.SetUseEmployeeGroupParentWorkZone(employeeGroupID, isUseParentWorkZone, partOfCreateOperation);
        }
        
        /// <summary>
        /// Returns the channel's plain Task directly. Completion is the only thing a caller can
        /// observe from it.
        /// </summary>
        public System.Threading.Tasks.Task SetUseEmployeeGroupParentWorkZoneAsync(string employeeGroupID, bool isUseParentWorkZone, bool partOfCreateOperation) {
            return base.Channel.SetUseEmployeeGroupParentWorkZoneAsync(employeeGroupID, isUseParentWorkZone, partOfCreateOperation);
        }
        
        /// <summary>
        /// Message-based entry point for adding a day type. The public overload below reaches it
        /// through the interface cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddDayTypeResponse CalraTec.ILNetworkConfigurationService.AddDayType(AddDayTypeRequest request) {
            return base.Channel.AddDayType(request);
        }
        
        /// <summary>
        /// The synchronous Add overload unwraps AddDayTypeResult from the response, so callers get
        /// the created DayTypeSlimInfo directly.
        /// </summary>
        public DayTypeSlimInfo AddDayType(DayTypeSaveData data) {
            AddDayTypeRequest inValue = new AddDayTypeRequest();
            inValue.data = data;
            AddDayTypeResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddDayType(inValue);
            // Only the AddDayTypeResult member of the response is returned. Anything else the
            // response message holds stays inside this method.
            return retVal.AddDayTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddDayTypeResponse> CalraTec.ILNetworkConfigurationService.AddDayTypeAsync(AddDayTypeRequest request) {
            return base.Channel.AddDayTypeAsync(request);
        }
        
        /// <summary>
        /// Unlike the synchronous AddDayType, this returns the whole AddDayTypeResponse. Callers
        /// must read AddDayTypeResult from the completed Task themselves to get the same value.
        /// </summary>
        public System.Threading.Tasks.Task<AddDayTypeResponse> AddDayTypeAsync(DayTypeSaveData data) {
            AddDayTypeRequest inValue = new AddDayTypeRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddDayTypeAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for saving a timetable against a work schedule. The request arrives
        /// already holding the schedule ID and the entry array.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveWorkTimtableResponse CalraTec.ILNetworkConfigurationService.SaveWorkTimtable(SaveWorkTimtableRequest request) {
            return base.Channel.SaveWorkTimtable(request);
        }
        
        /// <summary>
        /// Sends the whole WorkTimetableSlimInfo array for one work schedule ID in a single
        /// message. An empty array is sent as an empty array, since nothing here treats it
        /// specially.
        /// </summary>
        public void SaveWorkTimtable(string workScheduleID, WorkTimetableSlimInfo[] data) {
            SaveWorkTimtableRequest inValue = new SaveWorkTimtableRequest();
            inValue.workScheduleID = workScheduleID;
            inValue.data = data;
            SaveWorkTimtableResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveWorkTimtable(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveWorkTimtableResponse> CalraTec.ILNetworkConfigurationService.SaveWorkTimtableAsync(SaveWorkTimtableRequest request) {
            return base.Channel.SaveWorkTimtableAsync(request);
        }
        
        /// <summary>
        /// Fills the same two request fields as the synchronous overload, so both paths produce
        /// identical messages for the same arguments.
        /// </summary>
        public System.Threading.Tasks.Task<SaveWorkTimtableResponse> SaveWorkTimtableAsync(string workScheduleID, WorkTimetableSlimInfo[] data) {
            SaveWorkTimtableRequest inValue = new SaveWorkTimtableRequest();
            inValue.workScheduleID = workScheduleID;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveWorkTimtableAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveEmployeeTimtableResponse CalraTec.ILNetworkConfigurationService.SaveEmployeeTimtable(SaveEmployeeTimtableRequest request) {
            return base.Channel.SaveEmployeeTimtable(request);
        }
        
        /// <summary>
        /// Same entry type as SaveWorkTimtable but keyed by employeeID, with an extra
        /// partOfCreateOperation flag copied into the message unchanged.
        /// </summary>
        public void SaveEmployeeTimtable(string employeeID, WorkTimetableSlimInfo[] data, bool partOfCreateOperation) {
            SaveEmployeeTimtableRequest inValue = new SaveEmployeeTimtableRequest();
            inValue.employeeID = employeeID;
            inValue.data = data;
            // All three fields are set before the call; a field left unset would go out with its
            // default value. For example, a caller passing false for the flag sends false.
            inValue.partOfCreateOperation = partOfCreateOperation;
            SaveEmployeeTimtableResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveEmployeeTimtable(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveEmployeeTimtableResponse> CalraTec.ILNetworkConfigurationService.SaveEmployeeTimtableAsync(SaveEmployeeTimtableRequest request) {
            return base.Channel.SaveEmployeeTimtableAsync(request);
        }
        
        /// <summary>
        /// Async twin of SaveEmployeeTimtable. It fills the same three fields and hands back the
        /// response Task without awaiting it.
        /// </summary>
        public System.Threading.Tasks.Task<SaveEmployeeTimtableResponse> SaveEmployeeTimtableAsync(string employeeID, WorkTimetableSlimInfo[] data, bool partOfCreateOperation) {
            SaveEmployeeTimtableRequest inValue = new SaveEmployeeTimtableRequest();
            inValue.employeeID = employeeID;
            inValue.data = data;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveEmployeeTimtableAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveDayTypeResponse CalraTec.ILNetworkConfigurationService.SaveDayType(SaveDayTypeRequest request) {
            return base.Channel.SaveDayType(request);
        }
        
        /// <summary>
        /// Takes an id alongside the same DayTypeSaveData type that AddDayType takes. Unlike
        /// AddDayType, it returns nothing to the caller.
        /// </summary>
        public void SaveDayType(string id, DayTypeSaveData data) {
            SaveDayTypeRequest inValue = new SaveDayTypeRequest();
            inValue.id = id;
            inValue.data = data;
            SaveDayTypeResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveDayType(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveDayTypeResponse> CalraTec.ILNetworkConfigurationService.SaveDayTypeAsync(SaveDayTypeRequest request) {
            return base.Channel.SaveDayTypeAsync(request);
        }
        
        /// <summary>
        /// Returns the SaveDayTypeResponse Task. The synchronous overload exposes no response value
        /// at all.
        /// </summary>
        public System.Threading.Tasks.Task<SaveDayTypeResponse> SaveDayTypeAsync(string id, DayTypeSaveData data) {
            SaveDayTypeRequest inValue = new SaveDayTypeRequest();
            inValue.id = id;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveDayTypeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveDayTypesResponse CalraTec.ILNetworkConfigurationService.RemoveDayTypes(RemoveDayTypesRequest request) {
            return base.Channel.RemoveDayTypes(request);
        }
        
        /// <summary>
        /// Sends all ids in one message, so removing several day types takes one client call. A
        /// null or empty array is forwarded without any check here.
        /// </summary>
        public void RemoveDayTypes(string[] ids) {
            RemoveDayTypesRequest inValue = new RemoveDayTypesRequest();
            inValue.ids = ids;
            RemoveDayTypesResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveDayTypes(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveDayTypesResponse> CalraTec.ILNetworkConfigurationService.RemoveDayTypesAsync(RemoveDayTypesRequest request) {
            return base.Channel.RemoveDayTypesAsync(request);
        }
        
        /// <summary>
        /// Async bulk removal. The id array is referenced by the request, not copied.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveDayTypesResponse> RemoveDayTypesAsync(string[] ids) {
            RemoveDayTypesRequest inValue = new RemoveDayTypesRequest();
            inValue.ids = ids;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveDayTypesAsync(inValue);
        }
        
        /// <summary>
        /// Goes straight to the channel with the schedule id and beginDateTime. There is no request
        /// message, so the public method implements the interface member itself.
        /// </summary>
        public void DeleteWorkTimetable(string workScheduleId, System.DateTime beginDateTime) {
            // beginDateTime is passed exactly as given, with no conversion of its Kind or rounding
            // on the client side.
            base.Channel.DeleteWorkTimetable(workScheduleId, beginDateTime);
        }
        
        /// <summary>
        /// Async form of the direct delete. The plain Task completes when the channel call does.
        /// </summary>
        public System.Threading.Tasks.Task DeleteWorkTimetableAsync(string workScheduleId, System.DateTime beginDateTime) {
            return base.Channel.DeleteWorkTimetableAsync(workScheduleId, beginDateTime);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteEmployeeTimetableResponse CalraTec.ILNetworkConfigurationService.DeleteEmployeeTimetable(DeleteEmployeeTimetableRequest request) {
            return base.Channel.DeleteEmployeeTimetable(request);
        }
        
        /// <summary>
        /// Takes an array of dates rather than the single start time that DeleteWorkTimetable
        /// takes. Each element travels in the array as given.
        /// </summary>
        public void DeleteEmployeeTimetable(string employeeId, System.DateTime[] dates, bool partOfCreateOperation) {
            DeleteEmployeeTimetableRequest inValue = new DeleteEmployeeTimetableRequest();
            inValue.employeeId = employeeId;
            inValue.dates = dates;
            inValue.partOfCreateOperation = partOfCreateOperation;
            DeleteEmployeeTimetableResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).DeleteEmployeeTimetable(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteEmployeeTimetableResponse> CalraTec.ILNetworkConfigurationService.DeleteEmployeeTimetableAsync(DeleteEmployeeTimetableRequest request) {
            return base.Channel.DeleteEmployeeTimetableAsync(request);
        }
        
        /// <summary>
        /// Async form. It fills employeeId, dates and partOfCreateOperation exactly as the
        /// synchronous overload does.
        /// </summary>
        public System.Threading.Tasks.Task<DeleteEmployeeTimetableResponse> DeleteEmployeeTimetableAsync(string employeeId, System.DateTime[] dates, bool partOfCreateOperation) {
            DeleteEmployeeTimetableRequest inValue = new DeleteEmployeeTimetableRequest();
            inValue.employeeId = employeeId;
            inValue.dates = dates;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((CalraTec.ILNetworkConfigurationService)(this)).DeleteEmployeeTimetableAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateWorkTimeTableResponse CalraTec.ILNetworkConfigurationService.UpdateWorkTimeTable(UpdateWorkTimeTableRequest request) {
            return base.Channel.UpdateWorkTimeTable(request);
        }
        
        /// <summary>
        /// Packs four values into one message. beginDate and endDate are placed in it as given,
        /// with no ordering check, rounding or time zone conversion on the client.
        /// </summary>
        public void UpdateWorkTimeTable(string workScheduleID, WorkTimetableSlimInfo[] data, System.DateTime beginDate, System.DateTime endDate) {
            UpdateWorkTimeTableRequest inValue = new UpdateWorkTimeTableRequest();
            inValue.workScheduleID = workScheduleID;
            inValue.data = data;
            inValue.beginDate = beginDate;
            inValue.endDate = endDate;
            UpdateWorkTimeTableResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).UpdateWorkTimeTable(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateWorkTimeTableResponse> CalraTec.ILNetworkConfigurationService.UpdateWorkTimeTableAsync(UpdateWorkTimeTableRequest request) {
            return base.Channel.UpdateWorkTimeTableAsync(request);
        }
        
        /// <summary>
        /// Async twin of UpdateWorkTimeTable. It returns the whole UpdateWorkTimeTableResponse
        /// Task.
        /// </summary>
        public System.Threading.Tasks.Task<UpdateWorkTimeTableResponse> UpdateWorkTimeTableAsync(string workScheduleID, WorkTimetableSlimInfo[] data, System.DateTime beginDate, System.DateTime endDate) {
            UpdateWorkTimeTableRequest inValue = new UpdateWorkTimeTableRequest();
            inValue.workScheduleID = workScheduleID;
            inValue.data = data;
            inValue.beginDate = beginDate;
            inValue.endDate = endDate;
            return ((CalraTec.ILNetworkConfigurationService)(this)).UpdateWorkTimeTableAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateEmployeeTimeTableResponse CalraTec.ILNetworkConfigurationService.UpdateEmployeeTimeTable(UpdateEmployeeTimeTableRequest request) {
            return base.Channel.UpdateEmployeeTimeTable(request);
        }
        
        /// <summary>
        /// Same shape as UpdateWorkTimeTable, with employeeID in place of workScheduleID. Unlike
        /// SaveEmployeeTimtable and DeleteEmployeeTimetable, it has no partOfCreateOperation flag.
        /// </summary>
        public void UpdateEmployeeTimeTable(string employeeID, WorkTimetableSlimInfo[] data, System.DateTime beginDate, System.DateTime endDate) {
            UpdateEmployeeTimeTableRequest inValue = new UpdateEmployeeTimeTableRequest();
            inValue.employeeID = employeeID;
            inValue.data = data;
            inValue.beginDate = beginDate;
            inValue.endDate = endDate;
            UpdateEmployeeTimeTableResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).UpdateEmployeeTimeTable(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateEmployeeTimeTableResponse> CalraTec.ILNetworkConfigurationService.UpdateEmployeeTimeTableAsync(UpdateEmployeeTimeTableRequest request) {
            return base.Channel.UpdateEmployeeTimeTableAsync(request);
        }
        
        /// <summary>
        /// Async employee update. It builds the identical four-field message and does not await the
        /// channel Task.
        /// </summary>
        public System.Threading.Tasks.Task<UpdateEmployeeTimeTableResponse> UpdateEmployeeTimeTableAsync(string employeeID, WorkTimetableSlimInfo[] data, System.DateTime beginDate, System.DateTime endDate) {
            UpdateEmployeeTimeTableRequest inValue = new UpdateEmployeeTimeTableRequest();
            inValue.employeeID = employeeID;
            inValue.data = data;
            inValue.beginDate = beginDate;
            inValue.endDate = endDate;
            return ((CalraTec.ILNetworkConfigurationService)(this)).UpdateEmployeeTimeTableAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddWorkScheduleResponse CalraTec.ILNetworkConfigurationService.AddWorkSchedule(AddWorkScheduleRequest request) {
            return base.Channel.AddWorkSchedule(request);
        }
        
        /// <summary>
        /// Returns AddWorkScheduleResult from the response, so the caller receives the
        /// WorkScheduleSlimInfo the service sent back for the new schedule.
        /// </summary>
        public WorkScheduleSlimInfo AddWorkSchedule(WorkScheduleSlimSaveData data) {
            AddWorkScheduleRequest inValue = new AddWorkScheduleRequest();
            inValue.data = data;
            AddWorkScheduleResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkSchedule(inValue);
            return retVal.AddWorkScheduleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddWorkScheduleResponse> CalraTec.ILNetworkConfigurationService.AddWorkScheduleAsync(AddWorkScheduleRequest request) {
            return base.Channel.AddWorkScheduleAsync(request);
        }
        
        /// <summary>
        /// Returns the full AddWorkScheduleResponse Task. Callers read AddWorkScheduleResult after
        /// awaiting it.
        /// </summary>
        public System.Threading.Tasks.Task<AddWorkScheduleResponse> AddWorkScheduleAsync(WorkScheduleSlimSaveData data) {
            AddWorkScheduleRequest inValue = new AddWorkScheduleRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkScheduleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveWorkScheduleResponse CalraTec.ILNetworkConfigurationService.SaveWorkSchedule(SaveWorkScheduleRequest request) {
            return base.Channel.SaveWorkSchedule(request);
        }
        
        /// <summary>
        /// Takes an id plus the same WorkScheduleSlimSaveData type used by AddWorkSchedule, and
        /// returns nothing to the caller.
        /// </summary>
        public void SaveWorkSchedule(string id, WorkScheduleSlimSaveData data) {
            SaveWorkScheduleRequest inValue = new SaveWorkScheduleRequest();
            inValue.id = id;
            inValue.data = data;
            SaveWorkScheduleResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveWorkSchedule(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveWorkScheduleResponse> CalraTec.ILNetworkConfigurationService.SaveWorkScheduleAsync(SaveWorkScheduleRequest request) {
            return base.Channel.SaveWorkScheduleAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveWorkScheduleResponse> SaveWorkScheduleAsync(string id, WorkScheduleSlimSaveData data) {
            SaveWorkScheduleRequest inValue = new SaveWorkScheduleRequest();
            inValue.id = id;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveWorkScheduleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveWorkSchedulesResponse CalraTec.ILNetworkConfigurationService.RemoveWorkSchedules(RemoveWorkSchedulesRequest request) {
            return base.Channel.RemoveWorkSchedules(request);
        }
        
        /// <summary>
        /// Bulk schedule removal in one message. The ids array goes out as given, including any
        /// duplicates it holds.
        /// </summary>
        public void RemoveWorkSchedules(string[] ids) {
            RemoveWorkSchedulesRequest inValue = new RemoveWorkSchedulesRequest();
            inValue.ids = ids;
            RemoveWorkSchedulesResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveWorkSchedules(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveWorkSchedulesResponse> CalraTec.ILNetworkConfigurationService.RemoveWorkSchedulesAsync(RemoveWorkSchedulesRequest request) {
            return base.Channel.RemoveWorkSchedulesAsync(request);
        }
        
        public System.Threading.Tasks.Task<RemoveWorkSchedulesResponse> RemoveWorkSchedulesAsync(string[] ids) {
            RemoveWorkSchedulesRequest inValue = new RemoveWorkSchedulesRequest();
            inValue.ids = ids;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveWorkSchedulesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddWorkZoneResponse CalraTec.ILNetworkConfigurationService.AddWorkZone(AddWorkZoneRequest request) {
            return base.Channel.AddWorkZone(request);
        }
        
        /// <summary>
        /// Unwraps AddWorkZoneResult, following the same pattern as AddDayType and AddWorkSchedule.
        /// </summary>
        public WorkZoneSlimInfo AddWorkZone(WorkZoneSlimSaveData data) {
            AddWorkZoneRequest inValue = new AddWorkZoneRequest();
            inValue.data = data;
            AddWorkZoneResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkZone(inValue);
            return retVal.AddWorkZoneResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddWorkZoneResponse> CalraTec.ILNetworkConfigurationService.AddWorkZoneAsync(AddWorkZoneRequest request) {
            return base.Channel.AddWorkZoneAsync(request);
        }
        
        /// <summary>
        /// Returns the whole AddWorkZoneResponse rather than the unwrapped WorkZoneSlimInfo.
        /// </summary>
        public System.Threading.Tasks.Task<AddWorkZoneResponse> AddWorkZoneAsync(WorkZoneSlimSaveData data) {
            AddWorkZoneRequest inValue = new AddWorkZoneRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkZoneAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveWorkZonesResponse CalraTec.ILNetworkConfigurationService.RemoveWorkZones(RemoveWorkZonesRequest request) {
            return base.Channel.RemoveWorkZones(request);
        }
        
        /// <summary>
        /// Removes several work zones in one call. Both a null and an empty array reach the channel
        /// unchanged.
        /// </summary>
        public void RemoveWorkZones(string[] ids) {
            RemoveWorkZonesRequest inValue = new RemoveWorkZonesRequest();
            inValue.ids = ids;
            RemoveWorkZonesResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveWorkZones(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveWorkZonesResponse> CalraTec.ILNetworkConfigurationService.RemoveWorkZonesAsync(RemoveWorkZonesRequest request) {
            return base.Channel.RemoveWorkZonesAsync(request);
        }
        
        public System.Threading.Tasks.Task<RemoveWorkZonesResponse> RemoveWorkZonesAsync(string[] ids) {
            RemoveWorkZonesRequest inValue = new RemoveWorkZonesRequest();
            inValue.ids = ids;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveWorkZonesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveWorkZoneResponse CalraTec.ILNetworkConfigurationService.SaveWorkZone(SaveWorkZoneRequest request) {
            return base.Channel.SaveWorkZone(request);
        }
        
        /// <summary>
        /// Pairs an id with WorkZoneSlimSaveData, the same data type AddWorkZone takes.
        /// </summary>
        public void SaveWorkZone(string id, WorkZoneSlimSaveData data) {
            SaveWorkZoneRequest inValue = new SaveWorkZoneRequest();
            inValue.id = id;
            inValue.data = data;
            SaveWorkZoneResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveWorkZone(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveWorkZoneResponse> CalraTec.ILNetworkConfigurationService.SaveWorkZoneAsync(SaveWorkZoneRequest request) {
            return base.Channel.SaveWorkZoneAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveWorkZoneResponse> SaveWorkZoneAsync(string id, WorkZoneSlimSaveData data) {
            SaveWorkZoneRequest inValue = new SaveWorkZoneRequest();
            inValue.id = id;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveWorkZoneAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddWorkZonesAccessPointResponse CalraTec.ILNetworkConfigurationService.AddWorkZonesAccessPoint(AddWorkZonesAccessPointRequest request) {
            return base.Channel.AddWorkZonesAccessPoint(request);
        }
        
        /// <summary>
        /// The two string IDs land in separately named fields, so swapping workZoneId and
        /// acsAccessPointDriverId still compiles but sends each value in the wrong field. The
        /// result is unwrapped from AddWorkZonesAccessPointResult.
        /// </summary>
        public WorkZonesAccessPointSlimInfo AddWorkZonesAccessPoint(string workZoneId, string acsAccessPointDriverId, WorkZonesAccessPointSaveData data) {
            AddWorkZonesAccessPointRequest inValue = new AddWorkZonesAccessPointRequest();
            inValue.workZoneId = workZoneId;
            inValue.acsAccessPointDriverId = acsAccessPointDriverId;
            inValue.data = data;
            AddWorkZonesAccessPointResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkZonesAccessPoint(inValue);
            return retVal.AddWorkZonesAccessPointResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddWorkZonesAccessPointResponse> CalraTec.ILNetworkConfigurationService.AddWorkZonesAccessPointAsync(AddWorkZonesAccessPointRequest request) {
            return base.Channel.AddWorkZonesAccessPointAsync(request);
        }
        
        /// <summary>
        /// Async form. It returns the AddWorkZonesAccessPointResponse Task, which carries the
        /// result inside the message.
        /// </summary>
        public System.Threading.Tasks.Task<AddWorkZonesAccessPointResponse> AddWorkZonesAccessPointAsync(string workZoneId, string acsAccessPointDriverId, WorkZonesAccessPointSaveData data) {
            AddWorkZonesAccessPointRequest inValue = new AddWorkZonesAccessPointRequest();
            inValue.workZoneId = workZoneId;
            inValue.acsAccessPointDriverId = acsAccessPointDriverId;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkZonesAccessPointAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveWorkZonesAccessPointResponse CalraTec.ILNetworkConfigurationService.SaveWorkZonesAccessPoint(SaveWorkZonesAccessPointRequest request) {
            return base.Channel.SaveWorkZonesAccessPoint(request);
        }
        
        /// <summary>
        /// Keyed only by accessPointId, whereas adding an access point needs both a zone ID and a
        /// driver ID.
        /// </summary>
        public void SaveWorkZonesAccessPoint(string accessPointId, WorkZonesAccessPointSaveData data) {
            SaveWorkZonesAccessPointRequest inValue = new SaveWorkZonesAccessPointRequest();
            inValue.accessPointId = accessPointId;
            inValue.data = data;
            SaveWorkZonesAccessPointResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveWorkZonesAccessPoint(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveWorkZonesAccessPointResponse> CalraTec.ILNetworkConfigurationService.SaveWorkZonesAccessPointAsync(SaveWorkZonesAccessPointRequest request) {
            return base.Channel.SaveWorkZonesAccessPointAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveWorkZonesAccessPointResponse> SaveWorkZonesAccessPointAsync(string accessPointId, WorkZonesAccessPointSaveData data) {
            SaveWorkZonesAccessPointRequest inValue = new SaveWorkZonesAccessPointRequest();
            inValue.accessPointId = accessPointId;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveWorkZonesAccessPointAsync(inValue);
        }
        
        /// <summary>
        /// Direct call with a single id, with no request message and no array. Removing several
        /// access points therefore takes one call each.
        /// </summary>
        public void RemoveWorkZonesAccessPoint(string id) {
            base.Channel.RemoveWorkZonesAccessPoint(id);
        }
        
        /// <summary>
        /// Returns the channel's plain Task for the single-id removal.
        /// </summary>
        public System.Threading.Tasks.Task RemoveWorkZonesAccessPointAsync(string id) {
            return base.Channel.RemoveWorkZonesAccessPointAsync(id);
        }
        
        /// <summary>
        /// Passes driverId directly to the channel. Like the other direct operations, it has no
        /// request message, and its async form returns a plain Task.
        /// </summary>
        public void SyncFindFace(string driverId) {
            base.Channel.SyncFindFace(driverId);
        }
        
        public System.Threading.Tasks.Task SyncFindFaceAsync(string driverId) {
            return base.Channel.SyncFindFaceAsync(driverId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ClearPhotoStateResponse CalraTec.ILNetworkConfigurationService.ClearPhotoState(ClearPhotoStateRequest request) {
            return base.Channel.ClearPhotoState(request);
        }
        
        /// <summary>
        /// Copies the RecognitionMarker value and contextId into the message unchanged; neither is
        /// inspected here.
        /// </summary>
        public void ClearPhotoState(CalraTec.RecognitionMarker marker, string contextId) {
            ClearPhotoStateRequest inValue = new ClearPhotoStateRequest();
            inValue.marker = marker;
            inValue.contextId = contextId;
            ClearPhotoStateResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).ClearPhotoState(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ClearPhotoStateResponse> CalraTec.ILNetworkConfigurationService.ClearPhotoStateAsync(ClearPhotoStateRequest request) {
            return base.Channel.ClearPhotoStateAsync(request);
        }
        
        /// <summary>
        /// Async form. It fills marker and contextId the same way and returns the response Task.
        /// </summary>
        public System.Threading.Tasks.Task<ClearPhotoStateResponse> ClearPhotoStateAsync(CalraTec.RecognitionMarker marker, string contextId) {
            ClearPhotoStateRequest inValue = new ClearPhotoStateRequest();
            inValue.marker = marker;
            inValue.contextId = contextId;
            return ((CalraTec.ILNetworkConfigurationService)(this)).ClearPhotoStateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SyncFaceXResponse CalraTec.ILNetworkConfigurationService.SyncFaceX(SyncFaceXRequest request) {
            return base.Channel.SyncFaceX(request);
        }
        
        /// <summary>
        /// address and port are copied into the message as given, with no format or range check on
        /// either value on the client side.
        /// </summary>
        public void SyncFaceX(string address, int port) {
            SyncFaceXRequest inValue = new SyncFaceXRequest();
            inValue.address = address;
            inValue.port = port;
            SyncFaceXResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SyncFaceX(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SyncFaceXResponse> CalraTec.ILNetworkConfigurationService.SyncFaceXAsync(SyncFaceXRequest request) {
            return base.Channel.SyncFaceXAsync(request);
        }
        
        /// <summary>
        /// Async form. It returns the SyncFaceXResponse Task without awaiting it.
        /// </summary>
        public System.Threading.Tasks.Task<SyncFaceXResponse> SyncFaceXAsync(string address, int port) {
            SyncFaceXRequest inValue = new SyncFaceXRequest();
            inValue.address = address;
            inValue.port = port;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SyncFaceXAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ClearFaceXResponse CalraTec.ILNetworkConfigurationService.ClearFaceX(ClearFaceXRequest request) {
            return base.Channel.ClearFaceX(request);
        }
        
        /// <summary>
        /// Builds the clear request from the same two values and blocks until the channel call
        /// returns. The response is not returned to the caller.
        /// </summary>
        public void ClearFaceX(string address, int port) {
            ClearFaceXRequest inValue = new ClearFaceXRequest();
            inValue.address = address;
            inValue.port = port;
            ClearFaceXResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).ClearFaceX(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ClearFaceXResponse> CalraTec.ILNetworkConfigurationService.ClearFaceXAsync(ClearFaceXRequest request) {
            return base.Channel.ClearFaceXAsync(request);
        }
    }
}
