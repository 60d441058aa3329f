/*
 * Client-side proxy members that forward access-level, driver, import and workplace operations to
 * a remote service through the channel held by the ClientBase base class. Most operations come as
 * a public method that takes plain arguments, packs them into a request message object, and calls
 * a hidden explicit interface implementation. That implementation passes the message to
 * base.Channel unchanged and returns the channel's response. The synchronous public methods then
 * unwrap the single result property from the response, while the asynchronous ones return the
 * channel's task with the whole response message still wrapped. A few operations whose contract
 * takes plain parameters skip the message objects and call base.Channel directly; no call here
 * depends on another having run first.
 */
namespace CalraTec {
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<CalraTec.ILNetworkConfigurationService>, CalraTec.ILNetworkConfigurationService {
        /// <summary>
        /// Builds the request message on the calling thread and returns the channel's task without
        /// awaiting it, so the caller gets the raw RemoveAccessLevelFromEmployeeResponse and must
        /// await it to see completion or failure. The cast to the interface is what reaches the
        /// explicit, message-based member of the same name.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.RemoveAccessLevelFromEmployeeResponse> RemoveAccessLevelFromEmployeeAsync(string employeeID, string[] accessLevelIDs) {
            CalraTec.RemoveAccessLevelFromEmployeeRequest inValue = new CalraTec.RemoveAccessLevelFromEmployeeRequest();
            inValue.employeeID = employeeID;
            inValue.accessLevelIDs = accessLevelIDs;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveAccessLevelFromEmployeeAsync(inValue);
        }
        
        /// <summary>
        /// Explicit implementation of the message-based contract member. It is reachable only
        /// through an ILNetworkConfigurationService reference, and the EditorBrowsable Advanced
        /// attribute keeps it out of default IntelliSense listings, so callers see the
        /// plain-argument overload instead.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemoveAccessLevelFromEmployeeGroupResponse CalraTec.ILNetworkConfigurationService.RemoveAccessLevelFromEmployeeGroup(CalraTec.RemoveAccessLevelFromEmployeeGroupRequest request) {
            return base.Channel.RemoveAccessLevelFromEmployeeGroup(request);
        }
        
        /// <summary>
        /// Packs the group ID and access-level IDs into a request and blocks until the service
        /// replies. The response message holds no value to pass back, so the method returns void,
        /// and an exception raised by the channel reaches the caller.
        /// </summary>
        public void RemoveAccessLevelFromEmployeeGroup(string employeeGroupID, string[] accessLevelIDs) {
            CalraTec.RemoveAccessLevelFromEmployeeGroupRequest inValue = new CalraTec.RemoveAccessLevelFromEmployeeGroupRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.accessLevelIDs = accessLevelIDs;
            // The cast to the interface is required. This class exposes the member that accepts
            // the request object only through the interface, so without the cast the call would
            // not resolve to it.
            CalraTec.RemoveAccessLevelFromEmployeeGroupResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveAccessLevelFromEmployeeGroup(inValue);
        }
        
        /// <summary>
        /// Asynchronous counterpart of the explicit member above. It returns the channel's task
        /// directly, so no continuation runs in this class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemoveAccessLevelFromEmployeeGroupResponse> CalraTec.ILNetworkConfigurationService.RemoveAccessLevelFromEmployeeGroupAsync(CalraTec.RemoveAccessLevelFromEmployeeGroupRequest request) {
            return base.Channel.RemoveAccessLevelFromEmployeeGroupAsync(request);
        }
        
        /// <summary>
        /// Unlike the synchronous version, this returns the response message wrapped in a task
        /// rather than void, which lets the caller await completion and catch failures from the
        /// task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.RemoveAccessLevelFromEmployeeGroupResponse> RemoveAccessLevelFromEmployeeGroupAsync(string employeeGroupID, string[] accessLevelIDs) {
            CalraTec.RemoveAccessLevelFromEmployeeGroupRequest inValue = new CalraTec.RemoveAccessLevelFromEmployeeGroupRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.accessLevelIDs = accessLevelIDs;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveAccessLevelFromEmployeeGroupAsync(inValue);
        }
        
        /// <summary>
        /// Hands the request straight to the channel; all the paging and sorting values travel
        /// inside the message object.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetAccessLevelsByEmployeeIDResponse CalraTec.ILNetworkConfigurationService.GetAccessLevelsByEmployeeID(CalraTec.GetAccessLevelsByEmployeeIDRequest request) {
            return base.Channel.GetAccessLevelsByEmployeeID(request);
        }
        
        /// <summary>
        /// Fetches one page of access levels for an employee. pageNumber, pageSize, sortedColumn,
        /// sortOrder and accessLevelsOwner are copied into the request without any range or null
        /// check here, so the service decides what an out-of-range page or a zero page size yields.
        /// </summary>
        public CalraTec.LAccessLevelsData GetAccessLevelsByEmployeeID(string employeeID, int pageNumber, int pageSize, CalraTec.AccessLevelSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.AccessLevelsOwner accessLevelsOwner) {
            CalraTec.GetAccessLevelsByEmployeeIDRequest inValue = new CalraTec.GetAccessLevelsByEmployeeIDRequest();
            inValue.employeeID = employeeID;
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.accessLevelsOwner = accessLevelsOwner;
            CalraTec.GetAccessLevelsByEmployeeIDResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).GetAccessLevelsByEmployeeID(inValue);
            // Returns only the result property and drops the response envelope, so callers of the
            // synchronous form receive LAccessLevelsData directly.
            return retVal.GetAccessLevelsByEmployeeIDResult;
        }
        
        /// <summary>
        /// Returns the channel's task as is; the caller reads GetAccessLevelsByEmployeeIDResult
        /// from the completed response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetAccessLevelsByEmployeeIDResponse> CalraTec.ILNetworkConfigurationService.GetAccessLevelsByEmployeeIDAsync(CalraTec.GetAccessLevelsByEmployeeIDRequest request) {
            return base.Channel.GetAccessLevelsByEmployeeIDAsync(request);
        }
        
        /// <summary>
        /// Sets the same six request members as the synchronous overload, then returns the task
        /// holding the whole response message. To get the LAccessLevelsData, the caller must read
        /// GetAccessLevelsByEmployeeIDResult after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetAccessLevelsByEmployeeIDResponse> GetAccessLevelsByEmployeeIDAsync(string employeeID, int pageNumber, int pageSize, CalraTec.AccessLevelSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.AccessLevelsOwner accessLevelsOwner) {
            CalraTec.GetAccessLevelsByEmployeeIDRequest inValue = new CalraTec.GetAccessLevelsByEmployeeIDRequest();
            inValue.employeeID = employeeID;
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.accessLevelsOwner = accessLevelsOwner;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetAccessLevelsByEmployeeIDAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the extended request to the channel without touching it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResponse CalraTec.ILNetworkConfigurationService.GetAccessLevelsByEmployeeIDIncludeRemovedEmployees(CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesRequest request) {
            return base.Channel.GetAccessLevelsByEmployeeIDIncludeRemovedEmployees(request);
        }
        
        /// <summary>
        /// Extends the plain employee query with two flags, includeRemovedEmployees and
        /// ignoreRights. Both are sent as given, and nothing on this side acts on them. The first
        /// six members are set as in GetAccessLevelsByEmployeeID, but this is a separate request
        /// class, so each member is assigned one by one.
        /// </summary>
        public CalraTec.LAccessLevelsData GetAccessLevelsByEmployeeIDIncludeRemovedEmployees(string employeeID, int pageNumber, int pageSize, CalraTec.AccessLevelSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.AccessLevelsOwner accessLevelsOwner, bool includeRemovedEmployees, bool ignoreRights) {
            CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesRequest inValue = new CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesRequest();
            inValue.employeeID = employeeID;
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.accessLevelsOwner = accessLevelsOwner;
            inValue.includeRemovedEmployees = includeRemovedEmployees;
            inValue.ignoreRights = ignoreRights;
            CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).GetAccessLevelsByEmployeeIDIncludeRemovedEmployees(inValue);
            // Returns the result property of the response; the async form below leaves this
            // unwrapping to its caller.
            return retVal.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResult;
        }
        
        /// <summary>
        /// Task-returning explicit member; it does no unwrapping and adds no handling of its own.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResponse> CalraTec.ILNetworkConfigurationService.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesAsync(CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesRequest request) {
            return base.Channel.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesAsync(request);
        }
        
        /// <summary>
        /// Copies all eight arguments into the request. As with the other async wrappers, the task
        /// yields the full response rather than LAccessLevelsData.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResponse> GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesAsync(string employeeID, int pageNumber, int pageSize, CalraTec.AccessLevelSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.AccessLevelsOwner accessLevelsOwner, bool includeRemovedEmployees, bool ignoreRights) {
            CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesRequest inValue = new CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesRequest();
            inValue.employeeID = employeeID;
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.accessLevelsOwner = accessLevelsOwner;
            inValue.includeRemovedEmployees = includeRemovedEmployees;
            inValue.ignoreRights = ignoreRights;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesAsync(inValue);
        }
        
        /// <summary>
        /// Passes the driver request to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetAccessLevelsByDriverIDResponse CalraTec.ILNetworkConfigurationService.GetAccessLevelsByDriverID(CalraTec.GetAccessLevelsByDriverIDRequest request) {
            return base.Channel.GetAccessLevelsByDriverID(request);
        }
        
        /// <summary>
        /// Looks up access levels for a single driver ID and returns them as an
        /// AcsAccessLevelSimpleInfo array rather than a paged LAccessLevelsData, so there are no
        /// page or sort arguments to supply.
        /// </summary>
        public CalraTec.AcsAccessLevelSimpleInfo[] GetAccessLevelsByDriverID(string driverID) {
            CalraTec.GetAccessLevelsByDriverIDRequest inValue = new CalraTec.GetAccessLevelsByDriverIDRequest();
            inValue.driverID = driverID;
            CalraTec.GetAccessLevelsByDriverIDResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).GetAccessLevelsByDriverID(inValue);
            return retVal.GetAccessLevelsByDriverIDResult;
        }
        
        /// <summary>
        /// Task form of the explicit driver lookup; the message goes to the channel untouched.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetAccessLevelsByDriverIDResponse> CalraTec.ILNetworkConfigurationService.GetAccessLevelsByDriverIDAsync(CalraTec.GetAccessLevelsByDriverIDRequest request) {
            return base.Channel.GetAccessLevelsByDriverIDAsync(request);
        }
        
        /// <summary>
        /// Async driver lookup. After awaiting, the caller reads GetAccessLevelsByDriverIDResult
        /// itself to get the array.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetAccessLevelsByDriverIDResponse> GetAccessLevelsByDriverIDAsync(string driverID) {
            CalraTec.GetAccessLevelsByDriverIDRequest inValue = new CalraTec.GetAccessLevelsByDriverIDRequest();
            inValue.driverID = driverID;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetAccessLevelsByDriverIDAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a request message that has no members set, because the operation takes no
        /// arguments.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetBiometricPermissionsResponse CalraTec.ILNetworkConfigurationService.GetBiometricPermissions(CalraTec.GetBiometricPermissionsRequest request) {
            return base.Channel.GetBiometricPermissions(request);
        }
        
        /// <summary>
        /// Creates an empty request because the contract still expects a message object even with
        /// no inputs. It returns the CardTypeBiometricPermission array taken from the response.
        /// </summary>
        public CalraTec.CardTypeBiometricPermission[] GetBiometricPermissions() {
            CalraTec.GetBiometricPermissionsRequest inValue = new CalraTec.GetBiometricPermissionsRequest();
            CalraTec.GetBiometricPermissionsResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).GetBiometricPermissions(inValue);
            return retVal.GetBiometricPermissionsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetBiometricPermissionsResponse> CalraTec.ILNetworkConfigurationService.GetBiometricPermissionsAsync(CalraTec.GetBiometricPermissionsRequest request) {
            // Returns the pending task for the argument-less permissions call straight from the
            // channel.
            return base.Channel.GetBiometricPermissionsAsync(request);
        }
        
        /// <summary>
        /// Builds the same empty request as the synchronous form and returns the pending response
        /// task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetBiometricPermissionsResponse> GetBiometricPermissionsAsync() {
            CalraTec.GetBiometricPermissionsRequest inValue = new CalraTec.GetBiometricPermissionsRequest();
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetBiometricPermissionsAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the group request, including its showRemoved flag, to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetAccessLevelsByEmployeeGroupIDResponse CalraTec.ILNetworkConfigurationService.GetAccessLevelsByEmployeeGroupID(CalraTec.GetAccessLevelsByEmployeeGroupIDRequest request) {
            return base.Channel.GetAccessLevelsByEmployeeGroupID(request);
        }
        
        /// <summary>
        /// Paged access-level query for an employee group. showRemoved is the only member beyond
        /// the shared paging and sorting set, and it is passed through unchanged.
        /// </summary>
        public CalraTec.LAccessLevelsData GetAccessLevelsByEmployeeGroupID(string employeeGroupID, int pageNumber, int pageSize, CalraTec.AccessLevelSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.AccessLevelsOwner accessLevelsOwner, bool showRemoved) {
            CalraTec.GetAccessLevelsByEmployeeGroupIDRequest inValue = new CalraTec.GetAccessLevelsByEmployeeGroupIDRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.accessLevelsOwner = accessLevelsOwner;
            inValue.showRemoved = showRemoved;
            CalraTec.GetAccessLevelsByEmployeeGroupIDResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).GetAccessLevelsByEmployeeGroupID(inValue);
            return retVal.GetAccessLevelsByEmployeeGroupIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetAccessLevelsByEmployeeGroupIDResponse> CalraTec.ILNetworkConfigurationService.GetAccessLevelsByEmployeeGroupIDAsync(CalraTec.GetAccessLevelsByEmployeeGroupIDRequest request) {
            return base.Channel.GetAccessLevelsByEmployeeGroupIDAsync(request);
        }
        
        /// <summary>
        /// Async version of the group query. The task yields
        /// GetAccessLevelsByEmployeeGroupIDResponse, from which the caller reads the result
        /// property.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetAccessLevelsByEmployeeGroupIDResponse> GetAccessLevelsByEmployeeGroupIDAsync(string employeeGroupID, int pageNumber, int pageSize, CalraTec.AccessLevelSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.AccessLevelsOwner accessLevelsOwner, bool showRemoved) {
            CalraTec.GetAccessLevelsByEmployeeGroupIDRequest inValue = new CalraTec.GetAccessLevelsByEmployeeGroupIDRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.accessLevelsOwner = accessLevelsOwner;
            inValue.showRemoved = showRemoved;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetAccessLevelsByEmployeeGroupIDAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the request for the separate GetAll operation to its own channel member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetAllAccessLevelsByEmployeeGroupIDResponse CalraTec.ILNetworkConfigurationService.GetAllAccessLevelsByEmployeeGroupID(CalraTec.GetAllAccessLevelsByEmployeeGroupIDRequest request) {
            return base.Channel.GetAllAccessLevelsByEmployeeGroupID(request);
        }
        
        /// <summary>
        /// Same argument list as GetAccessLevelsByEmployeeGroupID, but a different operation and
        /// request type. Here the removed-items flag is named isShowRemoved in the request, so the
        /// member name must match this request class, not the one above.
        /// </summary>
        public CalraTec.LAccessLevelsData GetAllAccessLevelsByEmployeeGroupID(string employeeGroupID, int pageNumber, int pageSize, CalraTec.AccessLevelSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.AccessLevelsOwner accessLevelsOwner, bool isShowRemoved) {
            CalraTec.GetAllAccessLevelsByEmployeeGroupIDRequest inValue = new CalraTec.GetAllAccessLevelsByEmployeeGroupIDRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.accessLevelsOwner = accessLevelsOwner;
            inValue.isShowRemoved = isShowRemoved;
            CalraTec.GetAllAccessLevelsByEmployeeGroupIDResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).GetAllAccessLevelsByEmployeeGroupID(inValue);
            return retVal.GetAllAccessLevelsByEmployeeGroupIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetAllAccessLevelsByEmployeeGroupIDResponse> CalraTec.ILNetworkConfigurationService.GetAllAccessLevelsByEmployeeGroupIDAsync(CalraTec.GetAllAccessLevelsByEmployeeGroupIDRequest request) {
            // Task form of the GetAll group call, returned straight from the channel.
            return base.Channel.GetAllAccessLevelsByEmployeeGroupIDAsync(request);
        }
        
        /// <summary>
        /// Fills the GetAll request exactly as the synchronous form does. The result property must
        /// be read from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetAllAccessLevelsByEmployeeGroupIDResponse> GetAllAccessLevelsByEmployeeGroupIDAsync(string employeeGroupID, int pageNumber, int pageSize, CalraTec.AccessLevelSortedColumn sortedColumn, CalraTec.SortOrder sortOrder, CalraTec.AccessLevelsOwner accessLevelsOwner, bool isShowRemoved) {
            CalraTec.GetAllAccessLevelsByEmployeeGroupIDRequest inValue = new CalraTec.GetAllAccessLevelsByEmployeeGroupIDRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.accessLevelsOwner = accessLevelsOwner;
            inValue.isShowRemoved = isShowRemoved;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetAllAccessLevelsByEmployeeGroupIDAsync(inValue);
        }
        
        /// <summary>
        /// Calls the channel directly with the three plain values, because this contract operation
        /// takes parameters instead of a request message. There is no response object to unwrap.
        /// </summary>
        public void SetUseEmployeeParentAccessLevel(string employeeID, bool isUseParentAccessLevel, bool partOfCreateOperation) {
            base.Channel.SetUseEmployeeParentAccessLevel(employeeID, isUseParentAccessLevel, partOfCreateOperation);
        }
        
        /// <summary>
        /// Returns a non-generic Task, so awaiting it only signals completion or failure; there is
        /// no result value.
        /// </summary>
        public System.Threading.Tasks.Task SetUseEmployeeParentAccessLevelAsync(string employeeID, bool isUseParentAccessLevel, bool partOfCreateOperation) {
            return base.Channel.SetUseEmployeeParentAccessLevelAsync(employeeID, isUseParentAccessLevel, partOfCreateOperation);
        }
        
        /// <summary>
        /// Group counterpart of SetUseEmployeeParentAccessLevel. It is also called straight on the
        /// channel with plain arguments.
        /// </summary>
        public void SetUseEmployeeGroupParentAccessLevel(string employeeGroupID, bool isUseParentAccessLevel, bool partOfCreateOperation) {
            base.Channel.SetUseEmployeeGroupParentAccessLevel(employeeGroupID, isUseParentAccessLevel, partOfCreateOperation);
        }
        
        /// <summary>
        /// Non-generic task for the group flag change; there is nothing to read once it completes.
        /// </summary>
        public System.Threading.Tasks.Task SetUseEmployeeGroupParentAccessLevelAsync(string employeeGroupID, bool isUseParentAccessLevel, bool partOfCreateOperation) {
            return base.Channel.SetUseEmployeeGroupParentAccessLevelAsync(employeeGroupID, isUseParentAccessLevel, partOfCreateOperation);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetKeysChangesResponse CalraTec.ILNetworkConfigurationService.GetKeysChanges(CalraTec.GetKeysChangesRequest request) {
            // Forwards the key-changes request to the channel unchanged.
            return base.Channel.GetKeysChanges(request);
        }
        
        /// <summary>
        /// Asks the service for key changes for the driver given by idDriver; the request member is
        /// named idDriver, not driverID as in the neighbouring driver operations. The result
        /// arrives as LChangedKeys.
        /// </summary>
        public CalraTec.LChangedKeys GetKeysChanges(string idDriver) {
            CalraTec.GetKeysChangesRequest inValue = new CalraTec.GetKeysChangesRequest();
            inValue.idDriver = idDriver;
            CalraTec.GetKeysChangesResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).GetKeysChanges(inValue);
            return retVal.GetKeysChangesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetKeysChangesResponse> CalraTec.ILNetworkConfigurationService.GetKeysChangesAsync(CalraTec.GetKeysChangesRequest request) {
            return base.Channel.GetKeysChangesAsync(request);
        }
        
        /// <summary>
        /// Async form of the key-changes query. The task yields GetKeysChangesResponse, whose
        /// GetKeysChangesResult holds the LChangedKeys.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetKeysChangesResponse> GetKeysChangesAsync(string idDriver) {
            CalraTec.GetKeysChangesRequest inValue = new CalraTec.GetKeysChangesRequest();
            inValue.idDriver = idDriver;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetKeysChangesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.ProcessOnChangeDriverResponse CalraTec.ILNetworkConfigurationService.ProcessOnChangeDriver(CalraTec.ProcessOnChangeDriverRequest request) {
            // Forwards the change notification message to the channel.
            return base.Channel.ProcessOnChangeDriver(request);
        }
        
        /// <summary>
        /// Sends the driver ID and driver type together. driverType is a plain string, so no value
        /// check is done on this side. The call blocks until the service replies and returns
        /// nothing.
        /// </summary>
        public void ProcessOnChangeDriver(string driverID, string driverType) {
            CalraTec.ProcessOnChangeDriverRequest inValue = new CalraTec.ProcessOnChangeDriverRequest();
            inValue.driverID = driverID;
            inValue.driverType = driverType;
            CalraTec.ProcessOnChangeDriverResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).ProcessOnChangeDriver(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.ProcessOnChangeDriverResponse> CalraTec.ILNetworkConfigurationService.ProcessOnChangeDriverAsync(CalraTec.ProcessOnChangeDriverRequest request) {
            return base.Channel.ProcessOnChangeDriverAsync(request);
        }
        
        /// <summary>
        /// Async form of the same notification; awaiting the task tells the caller only that the
        /// service call finished.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.ProcessOnChangeDriverResponse> ProcessOnChangeDriverAsync(string driverID, string driverType) {
            CalraTec.ProcessOnChangeDriverRequest inValue = new CalraTec.ProcessOnChangeDriverRequest();
            inValue.driverID = driverID;
            inValue.driverType = driverType;
            return ((CalraTec.ILNetworkConfigurationService)(this)).ProcessOnChangeDriverAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.ProcessSyncDriverResponse CalraTec.ILNetworkConfigurationService.ProcessSyncDriver(CalraTec.ProcessSyncDriverRequest request) {
            // Forwards the sync request, including its processingData object, to the channel.
            return base.Channel.ProcessSyncDriver(request);
        }
        
        /// <summary>
        /// Packs processDriverID, connectionId, the driverIDs array and processingData into one
        /// request. The method returns once the response arrives and passes nothing back.
        /// </summary>
        public void ProcessSyncDriver(string processDriverID, string connectionId, string[] driverIDs, CalraTec.ProcessingData processingData) {
            CalraTec.ProcessSyncDriverRequest inValue = new CalraTec.ProcessSyncDriverRequest();
            inValue.processDriverID = processDriverID;
            inValue.connectionId = connectionId;
            inValue.driverIDs = driverIDs;
            inValue.processingData = processingData;
            CalraTec.ProcessSyncDriverResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).ProcessSyncDriver(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.ProcessSyncDriverResponse> CalraTec.ILNetworkConfigurationService.ProcessSyncDriverAsync(CalraTec.ProcessSyncDriverRequest request) {
            return base.Channel.ProcessSyncDriverAsync(request);
        }
        
        /// <summary>
        /// Builds the same four-member request as the synchronous form and returns the response
        /// task without awaiting it.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.ProcessSyncDriverResponse> ProcessSyncDriverAsync(string processDriverID, string connectionId, string[] driverIDs, CalraTec.ProcessingData processingData) {
            CalraTec.ProcessSyncDriverRequest inValue = new CalraTec.ProcessSyncDriverRequest();
            inValue.processDriverID = processDriverID;
            inValue.connectionId = connectionId;
            inValue.driverIDs = driverIDs;
            inValue.processingData = processingData;
            return ((CalraTec.ILNetworkConfigurationService)(this)).ProcessSyncDriverAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.ProcessSyncDriverLightResponse CalraTec.ILNetworkConfigurationService.ProcessSyncDriverLight(CalraTec.ProcessSyncDriverLightRequest request) {
            // Forwards the three-member request to its own channel operation.
            return base.Channel.ProcessSyncDriverLight(request);
        }
        
        /// <summary>
        /// Takes the same first three arguments as ProcessSyncDriver but has no processingData
        /// parameter and uses its own request and response types. It is a distinct service
        /// operation, not an overload that fills in a default fourth value.
        /// </summary>
        public void ProcessSyncDriverLight(string processDriverID, string connectionId, string[] driverIDs) {
            CalraTec.ProcessSyncDriverLightRequest inValue = new CalraTec.ProcessSyncDriverLightRequest();
            inValue.processDriverID = processDriverID;
            inValue.connectionId = connectionId;
            inValue.driverIDs = driverIDs;
            CalraTec.ProcessSyncDriverLightResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).ProcessSyncDriverLight(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.ProcessSyncDriverLightResponse> CalraTec.ILNetworkConfigurationService.ProcessSyncDriverLightAsync(CalraTec.ProcessSyncDriverLightRequest request) {
            return base.Channel.ProcessSyncDriverLightAsync(request);
        }
        
        /// <summary>
        /// Async form of the three-argument call; the task yields ProcessSyncDriverLightResponse.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.ProcessSyncDriverLightResponse> ProcessSyncDriverLightAsync(string processDriverID, string connectionId, string[] driverIDs) {
            CalraTec.ProcessSyncDriverLightRequest inValue = new CalraTec.ProcessSyncDriverLightRequest();
            inValue.processDriverID = processDriverID;
            inValue.connectionId = connectionId;
            inValue.driverIDs = driverIDs;
            return ((CalraTec.ILNetworkConfigurationService)(this)).ProcessSyncDriverLightAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetCustomizableDaysChangesResponse CalraTec.ILNetworkConfigurationService.GetCustomizableDaysChanges(CalraTec.GetCustomizableDaysChangesRequest request) {
            // Forwards the customizable-days request to the channel.
            return base.Channel.GetCustomizableDaysChanges(request);
        }
        
        /// <summary>
        /// Returns the LChangedCustomizableDays result for one driver, unwrapped from the response.
        /// </summary>
        public CalraTec.LChangedCustomizableDays GetCustomizableDaysChanges(string driverID) {
            CalraTec.GetCustomizableDaysChangesRequest inValue = new CalraTec.GetCustomizableDaysChangesRequest();
            inValue.driverID = driverID;
            CalraTec.GetCustomizableDaysChangesResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).GetCustomizableDaysChanges(inValue);
            return retVal.GetCustomizableDaysChangesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetCustomizableDaysChangesResponse> CalraTec.ILNetworkConfigurationService.GetCustomizableDaysChangesAsync(CalraTec.GetCustomizableDaysChangesRequest request) {
            return base.Channel.GetCustomizableDaysChangesAsync(request);
        }
        
        /// <summary>
        /// Async form; the caller reads GetCustomizableDaysChangesResult from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetCustomizableDaysChangesResponse> GetCustomizableDaysChangesAsync(string driverID) {
            CalraTec.GetCustomizableDaysChangesRequest inValue = new CalraTec.GetCustomizableDaysChangesRequest();
            inValue.driverID = driverID;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetCustomizableDaysChangesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.ImportResponse CalraTec.ILNetworkConfigurationService.Import(CalraTec.ImportRequest request) {
            // Passes the import message, with its byte payload, to the channel.
            return base.Channel.Import(request);
        }
        
        /// <summary>
        /// Sends the byte array inside an ImportRequest. The content is not inspected here, and the
        /// method passes nothing from the response back to the caller.
        /// </summary>
        public void Import(byte[] data) {
            CalraTec.ImportRequest inValue = new CalraTec.ImportRequest();
            inValue.data = data;
            CalraTec.ImportResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).Import(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.ImportResponse> CalraTec.ILNetworkConfigurationService.ImportAsync(CalraTec.ImportRequest request) {
            return base.Channel.ImportAsync(request);
        }
        
        /// <summary>
        /// Returns the task of the import call. Awaiting it is the only way for the caller to learn
        /// that the import finished or failed.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.ImportResponse> ImportAsync(byte[] data) {
            CalraTec.ImportRequest inValue = new CalraTec.ImportRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).ImportAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.UpdateDeviceDriversResponse CalraTec.ILNetworkConfigurationService.UpdateDeviceDrivers(CalraTec.UpdateDeviceDriversRequest request) {
            // Forwards the driver-tree update message to the channel unchanged.
            return base.Channel.UpdateDeviceDrivers(request);
        }
        
        /// <summary>
        /// Sends the driver tree entries together with ignoreInvalidProps and returns the
        /// DeviceDriverInfo array that the service puts in the response. The flag is not
        /// interpreted on this side.
        /// </summary>
        public CalraTec.DeviceDriverInfo[] UpdateDeviceDrivers(CalraTec.DeviceDriverInfo[] driversTreeInfo, bool ignoreInvalidProps) {
            CalraTec.UpdateDeviceDriversRequest inValue = new CalraTec.UpdateDeviceDriversRequest();
            inValue.driversTreeInfo = driversTreeInfo;
            inValue.ignoreInvalidProps = ignoreInvalidProps;
            CalraTec.UpdateDeviceDriversResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).UpdateDeviceDrivers(inValue);
            return retVal.UpdateDeviceDriversResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.UpdateDeviceDriversResponse> CalraTec.ILNetworkConfigurationService.UpdateDeviceDriversAsync(CalraTec.UpdateDeviceDriversRequest request) {
            return base.Channel.UpdateDeviceDriversAsync(request);
        }
        
        /// <summary>
        /// Async form of the tree update. The returned array is in UpdateDeviceDriversResult on the
        /// awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.UpdateDeviceDriversResponse> UpdateDeviceDriversAsync(CalraTec.DeviceDriverInfo[] driversTreeInfo, bool ignoreInvalidProps) {
            CalraTec.UpdateDeviceDriversRequest inValue = new CalraTec.UpdateDeviceDriversRequest();
            inValue.driversTreeInfo = driversTreeInfo;
            inValue.ignoreInvalidProps = ignoreInvalidProps;
            return ((CalraTec.ILNetworkConfigurationService)(this)).UpdateDeviceDriversAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddWorkplaceResponse CalraTec.ILNetworkConfigurationService.AddWorkplace(CalraTec.AddWorkplaceRequest request) {
            // Forwards the add request to the channel.
            return base.Channel.AddWorkplace(request);
        }
        
        /// <summary>
        /// Wraps the WorkplaceSaveData in an AddWorkplaceRequest and returns the WorkplaceInfo from
        /// the response. SaveWorkplace later takes an id alongside the same WorkplaceSaveData type.
        /// </summary>
        public CalraTec.WorkplaceInfo AddWorkplace(CalraTec.WorkplaceSaveData data) {
            CalraTec.AddWorkplaceRequest inValue = new CalraTec.AddWorkplaceRequest();
            inValue.data = data;
            CalraTec.AddWorkplaceResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkplace(inValue);
            return retVal.AddWorkplaceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddWorkplaceResponse> CalraTec.ILNetworkConfigurationService.AddWorkplaceAsync(CalraTec.AddWorkplaceRequest request) {
            return base.Channel.AddWorkplaceAsync(request);
        }
        
        /// <summary>
        /// Async add; the caller reads AddWorkplaceResult from the awaited response to get the
        /// WorkplaceInfo.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddWorkplaceResponse> AddWorkplaceAsync(CalraTec.WorkplaceSaveData data) {
            CalraTec.AddWorkplaceRequest inValue = new CalraTec.AddWorkplaceRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkplaceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveWorkplaceResponse CalraTec.ILNetworkConfigurationService.SaveWorkplace(CalraTec.SaveWorkplaceRequest request) {
            // Forwards the save request, carrying both id and data, to the channel.
            return base.Channel.SaveWorkplace(request);
        }
        
        /// <summary>
        /// Sends the workplace id and its new data in one request. Unlike AddWorkplace, nothing is
        /// returned.
        /// </summary>
        public void SaveWorkplace(string id, CalraTec.WorkplaceSaveData data) {
            CalraTec.SaveWorkplaceRequest inValue = new CalraTec.SaveWorkplaceRequest();
            inValue.id = id;
            inValue.data = data;
            CalraTec.SaveWorkplaceResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveWorkplace(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveWorkplaceResponse> CalraTec.ILNetworkConfigurationService.SaveWorkplaceAsync(CalraTec.SaveWorkplaceRequest request) {
            return base.Channel.SaveWorkplaceAsync(request);
        }
        
        /// <summary>
        /// Async save. The task completes with a SaveWorkplaceResponse that holds no value this
        /// class reads.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveWorkplaceResponse> SaveWorkplaceAsync(string id, CalraTec.WorkplaceSaveData data) {
            CalraTec.SaveWorkplaceRequest inValue = new CalraTec.SaveWorkplaceRequest();
            inValue.id = id;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveWorkplaceAsync(inValue);
        }
        
        /// <summary>
        /// Removal takes a bare id and calls the channel directly, with no request or response
        /// message around it.
        /// </summary>
        public void RemoveWorkplace(string id) {
            base.Channel.RemoveWorkplace(id);
        }
        
        /// <summary>
        /// Non-generic task for the removal; it signals completion or failure only.
        /// </summary>
        public System.Threading.Tasks.Task RemoveWorkplaceAsync(string id) {
            return base.Channel.RemoveWorkplaceAsync(id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddWorkplaceModuleResponse CalraTec.ILNetworkConfigurationService.AddWorkplaceModule(CalraTec.AddWorkplaceModuleRequest request) {
            // Forwards the module request to the channel unchanged.
            return base.Channel.AddWorkplaceModule(request);
        }
        
        /// <summary>
        /// Adds a module of the given WorkplaceModuleType to the workplace named by workplaceId. It
        /// returns the WorkplaceModuleInfo from the response, and all three arguments travel in one
        /// request.
        /// </summary>
        public CalraTec.WorkplaceModuleInfo AddWorkplaceModule(string workplaceId, CalraTec.WorkplaceModuleType moduleType, CalraTec.WorkplaceModuleSaveData data) {
            CalraTec.AddWorkplaceModuleRequest inValue = new CalraTec.AddWorkplaceModuleRequest();
            inValue.workplaceId = workplaceId;
            inValue.moduleType = moduleType;
            inValue.data = data;
            CalraTec.AddWorkplaceModuleResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkplaceModule(inValue);
            return retVal.AddWorkplaceModuleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddWorkplaceModuleResponse> CalraTec.ILNetworkConfigurationService.AddWorkplaceModuleAsync(CalraTec.AddWorkplaceModuleRequest request) {
            return base.Channel.AddWorkplaceModuleAsync(request);
        }
        
        /// <summary>
        /// Async module add; the WorkplaceModuleInfo is in AddWorkplaceModuleResult once the task
        /// completes.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddWorkplaceModuleResponse> AddWorkplaceModuleAsync(string workplaceId, CalraTec.WorkplaceModuleType moduleType, CalraTec.WorkplaceModuleSaveData data) {
            CalraTec.AddWorkplaceModuleRequest inValue = new CalraTec.AddWorkplaceModuleRequest();
            inValue.workplaceId = workplaceId;
            inValue.moduleType = moduleType;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddWorkplaceModuleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveWorkplaceModuleResponse CalraTec.ILNetworkConfigurationService.SaveWorkplaceModule(CalraTec.SaveWorkplaceModuleRequest request) {
            // Forwards the module save message to the channel.
            return base.Channel.SaveWorkplaceModule(request);
        }
        
        /// <summary>
        /// Updates an existing module by id with new WorkplaceModuleSaveData. Like SaveWorkplace,
        /// it waits for the reply and returns nothing.
        /// </summary>
        public void SaveWorkplaceModule(string id, CalraTec.WorkplaceModuleSaveData data) {
            CalraTec.SaveWorkplaceModuleRequest inValue = new CalraTec.SaveWorkplaceModuleRequest();
            inValue.id = id;
            inValue.data = data;
            CalraTec.SaveWorkplaceModuleResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveWorkplaceModule(inValue);
        }
    }
}
