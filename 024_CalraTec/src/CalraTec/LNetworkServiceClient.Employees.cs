/*
 * Turns employee, key, group, vehicle and incident lookups on the remote ILNetworkService into
 * ordinary method calls on this client. Most operations come as a pair of public wrappers, one
 * blocking and one returning a Task, and each wrapper packs its arguments into a new request
 * object. The wrapper then calls the matching explicit ILNetworkService member through a cast of
 * this, and that member hands the request to base.Channel. The inherited channel is the only state
 * these methods share, since every call builds its own request. Blocking wrappers return just the
 * result member of the response, while async wrappers return the whole response wrapper, and no
 * argument is checked or changed along the way.
 */
namespace CalraTec
{
    public partial class LNetworkServiceClient
    {
        /// <summary>
        /// Builds a paging request for incidents and returns the pending task. All six arguments
        /// are copied unchanged. How pages are numbered, what onlyCount limits the reply to, and
        /// how a null or empty filter is treated are all decided by the service, not by this code.
        /// </summary>
        public System.Threading.Tasks.Task<GetPageFilterredIncidentsResponse> GetPageFilterredIncidentsAsync(int pageNumber, int pageSize, IncidentSortedColumn sortedColumn, SortOrder sortOrder, IncidentsFilter filter, bool onlyCount)
        {
            // A fresh request object is made on every call, so two calls running at once on the
            // same client never share request state. Only the inherited channel is common to them.
            GetPageFilterredIncidentsRequest inValue = new GetPageFilterredIncidentsRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.filter = filter;
            inValue.onlyCount = onlyCount;
            // The cast is required because the interface members are implemented explicitly, and
            // an explicit member can't be called by name on this. Going through the interface also
            // keeps one forwarding path per operation for every caller.
            return ((ILNetworkService)(this)).GetPageFilterredIncidentsAsync(inValue);
        }

        /// <summary>
        /// Explicit implementation that takes the request-object form of the operation. The
        /// EditorBrowsable Advanced attribute lets editors hide it from completion lists, so
        /// everyday callers see the flat-argument wrapper instead. It adds no logic of its own.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsEmployeesGuidsByGroupsResponse ILNetworkService.GetAcsEmployeesGuidsByGroups(GetAcsEmployeesGuidsByGroupsRequest request)
        {
            // Any exception the channel throws reaches the caller unchanged, because nothing in
            // this file catches, wraps or retries. The same holds for every forwarder below.
            return base.Channel.GetAcsEmployeesGuidsByGroups(request);
        }

        /// <summary>
        /// Blocking wrapper that puts the group ids and the isShowRemoved flag into the request,
        /// waits for the reply and returns only its result array. The array is assigned by
        /// reference, so a null or empty groupIds reaches the service exactly as the caller passed
        /// it.
        /// </summary>
        public string[] GetAcsEmployeesGuidsByGroups(string[] groupIds, bool isShowRemoved)
        {
            GetAcsEmployeesGuidsByGroupsRequest inValue = new GetAcsEmployeesGuidsByGroupsRequest();
            inValue.groupIds = groupIds;
            inValue.isShowRemoved = isShowRemoved;
            // Calls back through the interface instead of using the channel directly. This keeps
            // the explicit member above as the single place where this operation reaches the
            // channel, and both wrappers depend on it.
            GetAcsEmployeesGuidsByGroupsResponse retVal = ((ILNetworkService)(this)).GetAcsEmployeesGuidsByGroups(inValue);
            // Only the result member is returned, and nothing is substituted when it is null.
            // Callers must therefore handle a null array themselves rather than expect an empty
            // one.
            return retVal.GetAcsEmployeesGuidsByGroupsResult;
        }

        /// <summary>
        /// Task-returning forwarder. The task comes straight from the channel, so its completion,
        /// faulting and cancellation behave however the channel makes them.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAcsEmployeesGuidsByGroupsResponse> ILNetworkService.GetAcsEmployeesGuidsByGroupsAsync(GetAcsEmployeesGuidsByGroupsRequest request)
        {
            return base.Channel.GetAcsEmployeesGuidsByGroupsAsync(request);
        }

        /// <summary>
        /// Async wrapper with the same arguments as the blocking one, but it returns the whole
        /// response wrapper. After awaiting, callers must read GetAcsEmployeesGuidsByGroupsResult
        /// to get the string array.
        /// </summary>
        public System.Threading.Tasks.Task<GetAcsEmployeesGuidsByGroupsResponse> GetAcsEmployeesGuidsByGroupsAsync(string[] groupIds, bool isShowRemoved)
        {
            GetAcsEmployeesGuidsByGroupsRequest inValue = new GetAcsEmployeesGuidsByGroupsRequest();
            inValue.groupIds = groupIds;
            inValue.isShowRemoved = isShowRemoved;
            // The task is returned without await. Argument packing therefore runs synchronously on
            // the caller's thread, and an exception thrown before the channel produces a task is
            // raised at the call itself rather than stored in the task.
            return ((ILNetworkService)(this)).GetAcsEmployeesGuidsByGroupsAsync(inValue);
        }

        /// <summary>
        /// Forwards a single-employee request to the channel, following the same pattern as every
        /// other explicit member in this class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsEmployeeResponse ILNetworkService.GetAcsEmployee(GetAcsEmployeeRequest request)
        {
            return base.Channel.GetAcsEmployee(request);
        }

        /// <summary>
        /// Returns the full record for one employee id. The id is sent without any check for null
        /// or empty, and a missing employee gets no special handling here, so the outcome for an
        /// unknown id depends entirely on the service.
        /// </summary>
        public AcsEmployeeFull GetAcsEmployee(string id)
        {
            GetAcsEmployeeRequest inValue = new GetAcsEmployeeRequest();
            inValue.id = id;
            GetAcsEmployeeResponse retVal = ((ILNetworkService)(this)).GetAcsEmployee(inValue);
            return retVal.GetAcsEmployeeResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAcsEmployeeResponse> ILNetworkService.GetAcsEmployeeAsync(GetAcsEmployeeRequest request)
        {
            return base.Channel.GetAcsEmployeeAsync(request);
        }

        /// <summary>
        /// Async form of GetAcsEmployee. The task's result is GetAcsEmployeeResponse, and its
        /// GetAcsEmployeeResult member holds the AcsEmployeeFull.
        /// </summary>
        public System.Threading.Tasks.Task<GetAcsEmployeeResponse> GetAcsEmployeeAsync(string id)
        {
            GetAcsEmployeeRequest inValue = new GetAcsEmployeeRequest();
            inValue.id = id;
            return ((ILNetworkService)(this)).GetAcsEmployeeAsync(inValue);
        }

        /// <summary>
        /// Forwarder for the key-number lookup. Its request carries three fields, while the
        /// single-employee lookup above carries only an id.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsEmployeeForRemoteTerminalResponse ILNetworkService.GetAcsEmployeeForRemoteTerminal(GetAcsEmployeeForRemoteTerminalRequest request)
        {
            return base.Channel.GetAcsEmployeeForRemoteTerminal(request);
        }

        /// <summary>
        /// Looks up an EmployeeInfo by a long key number together with a remote terminal module id.
        /// withPhoto is passed on as a flag, so whether image data is filled in is decided by the
        /// service, and nothing here strips or adds it.
        /// </summary>
        public EmployeeInfo GetAcsEmployeeForRemoteTerminal(long keyNumber, string remoteTerminalModuleId, bool withPhoto)
        {
            GetAcsEmployeeForRemoteTerminalRequest inValue = new GetAcsEmployeeForRemoteTerminalRequest();
            inValue.keyNumber = keyNumber;
            inValue.remoteTerminalModuleId = remoteTerminalModuleId;
            inValue.withPhoto = withPhoto;
            GetAcsEmployeeForRemoteTerminalResponse retVal = ((ILNetworkService)(this)).GetAcsEmployeeForRemoteTerminal(inValue);
            return retVal.GetAcsEmployeeForRemoteTerminalResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAcsEmployeeForRemoteTerminalResponse> ILNetworkService.GetAcsEmployeeForRemoteTerminalAsync(GetAcsEmployeeForRemoteTerminalRequest request)
        {
            return base.Channel.GetAcsEmployeeForRemoteTerminalAsync(request);
        }

        /// <summary>
        /// Fills the request the same way as the blocking version, but does so on its own. When the
        /// request type gains a member, both wrappers must be updated or the two will send
        /// different requests.
        /// </summary>
        public System.Threading.Tasks.Task<GetAcsEmployeeForRemoteTerminalResponse> GetAcsEmployeeForRemoteTerminalAsync(long keyNumber, string remoteTerminalModuleId, bool withPhoto)
        {
            GetAcsEmployeeForRemoteTerminalRequest inValue = new GetAcsEmployeeForRemoteTerminalRequest();
            inValue.keyNumber = keyNumber;
            inValue.remoteTerminalModuleId = remoteTerminalModuleId;
            inValue.withPhoto = withPhoto;
            return ((ILNetworkService)(this)).GetAcsEmployeeForRemoteTerminalAsync(inValue);
        }

        /// <summary>
        /// Forwards the view request. The explicit member's name, GeEmployeesView, must match the
        /// interface member exactly for the explicit implementation to compile.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GeEmployeesViewResponse ILNetworkService.GeEmployeesView(GeEmployeesViewRequest request)
        {
            return base.Channel.GeEmployeesView(request);
        }

        /// <summary>
        /// Returns a System.Data.DataSet built from the reply for the given ids. This code does not
        /// read, reshape or validate its tables, so their layout is whatever the service sends.
        /// </summary>
        public System.Data.DataSet GeEmployeesView(string[] ids)
        {
            GeEmployeesViewRequest inValue = new GeEmployeesViewRequest();
            inValue.ids = ids;
            GeEmployeesViewResponse retVal = ((ILNetworkService)(this)).GeEmployeesView(inValue);
            return retVal.GeEmployeesViewResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GeEmployeesViewResponse> ILNetworkService.GeEmployeesViewAsync(GeEmployeesViewRequest request)
        {
            return base.Channel.GeEmployeesViewAsync(request);
        }

        /// <summary>
        /// Async form. Callers read GeEmployeesViewResult from the awaited response to reach the
        /// DataSet.
        /// </summary>
        public System.Threading.Tasks.Task<GeEmployeesViewResponse> GeEmployeesViewAsync(string[] ids)
        {
            GeEmployeesViewRequest inValue = new GeEmployeesViewRequest();
            inValue.ids = ids;
            return ((ILNetworkService)(this)).GeEmployeesViewAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GeEmployeesViewMetadataResponse ILNetworkService.GeEmployeesViewMetadata(GeEmployeesViewMetadataRequest request)
        {
            return base.Channel.GeEmployeesViewMetadata(request);
        }

        /// <summary>
        /// Takes no arguments, yet still builds an empty request object, because the interface
        /// operation is declared on a request type. The EmployeeViewFieldMetadata array comes back
        /// separately, and nothing here ties it to a DataSet from GeEmployeesView.
        /// </summary>
        public EmployeeViewFieldMetadata[] GeEmployeesViewMetadata()
        {
            GeEmployeesViewMetadataRequest inValue = new GeEmployeesViewMetadataRequest();
            GeEmployeesViewMetadataResponse retVal = ((ILNetworkService)(this)).GeEmployeesViewMetadata(inValue);
            return retVal.GeEmployeesViewMetadataResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GeEmployeesViewMetadataResponse> ILNetworkService.GeEmployeesViewMetadataAsync(GeEmployeesViewMetadataRequest request)
        {
            return base.Channel.GeEmployeesViewMetadataAsync(request);
        }

        /// <summary>
        /// Async form, which likewise creates an empty request on every call before handing it to
        /// the interface.
        /// </summary>
        public System.Threading.Tasks.Task<GeEmployeesViewMetadataResponse> GeEmployeesViewMetadataAsync()
        {
            GeEmployeesViewMetadataRequest inValue = new GeEmployeesViewMetadataRequest();
            return ((ILNetworkService)(this)).GeEmployeesViewMetadataAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsEmployeesByTableNumbersResponse ILNetworkService.GetAcsEmployeesByTableNumbers(GetAcsEmployeesByTableNumbersRequest request)
        {
            return base.Channel.GetAcsEmployeesByTableNumbers(request);
        }

        /// <summary>
        /// Sends an int array of table numbers and returns AcsEmployeeFull records. Duplicates and
        /// unknown numbers are not filtered here, and nothing on this side ensures the result has
        /// one entry per input number.
        /// </summary>
        public AcsEmployeeFull[] GetAcsEmployeesByTableNumbers(int[] tableNumbers)
        {
            GetAcsEmployeesByTableNumbersRequest inValue = new GetAcsEmployeesByTableNumbersRequest();
            inValue.tableNumbers = tableNumbers;
            GetAcsEmployeesByTableNumbersResponse retVal = ((ILNetworkService)(this)).GetAcsEmployeesByTableNumbers(inValue);
            return retVal.GetAcsEmployeesByTableNumbersResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAcsEmployeesByTableNumbersResponse> ILNetworkService.GetAcsEmployeesByTableNumbersAsync(GetAcsEmployeesByTableNumbersRequest request)
        {
            return base.Channel.GetAcsEmployeesByTableNumbersAsync(request);
        }

        /// <summary>
        /// Async form that returns the response wrapper. GetAcsEmployeesByTableNumbersResult holds
        /// the record array.
        /// </summary>
        public System.Threading.Tasks.Task<GetAcsEmployeesByTableNumbersResponse> GetAcsEmployeesByTableNumbersAsync(int[] tableNumbers)
        {
            GetAcsEmployeesByTableNumbersRequest inValue = new GetAcsEmployeesByTableNumbersRequest();
            inValue.tableNumbers = tableNumbers;
            return ((ILNetworkService)(this)).GetAcsEmployeesByTableNumbersAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsEmployeeIDsByTableNumbersResponse ILNetworkService.GetAcsEmployeeIDsByTableNumbers(GetAcsEmployeeIDsByTableNumbersRequest request)
        {
            return base.Channel.GetAcsEmployeeIDsByTableNumbers(request);
        }

        /// <summary>
        /// Takes the same table numbers as GetAcsEmployeesByTableNumbers but returns string ids
        /// instead of full records. It also sends includeRemovedEmployees, which that method does
        /// not.
        /// </summary>
        public string[] GetAcsEmployeeIDsByTableNumbers(int[] tableNumbers, bool includeRemovedEmployees)
        {
            GetAcsEmployeeIDsByTableNumbersRequest inValue = new GetAcsEmployeeIDsByTableNumbersRequest();
            inValue.tableNumbers = tableNumbers;
            inValue.includeRemovedEmployees = includeRemovedEmployees;
            GetAcsEmployeeIDsByTableNumbersResponse retVal = ((ILNetworkService)(this)).GetAcsEmployeeIDsByTableNumbers(inValue);
            return retVal.GetAcsEmployeeIDsByTableNumbersResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAcsEmployeeIDsByTableNumbersResponse> ILNetworkService.GetAcsEmployeeIDsByTableNumbersAsync(GetAcsEmployeeIDsByTableNumbersRequest request)
        {
            return base.Channel.GetAcsEmployeeIDsByTableNumbersAsync(request);
        }

        /// <summary>
        /// Async form. Both fields are set before the call, just as in the blocking wrapper.
        /// </summary>
        public System.Threading.Tasks.Task<GetAcsEmployeeIDsByTableNumbersResponse> GetAcsEmployeeIDsByTableNumbersAsync(int[] tableNumbers, bool includeRemovedEmployees)
        {
            GetAcsEmployeeIDsByTableNumbersRequest inValue = new GetAcsEmployeeIDsByTableNumbersRequest();
            inValue.tableNumbers = tableNumbers;
            inValue.includeRemovedEmployees = includeRemovedEmployees;
            return ((ILNetworkService)(this)).GetAcsEmployeeIDsByTableNumbersAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsEmployeesDocumentsResponse ILNetworkService.GetAcsEmployeesDocuments(GetAcsEmployeesDocumentsRequest request)
        {
            return base.Channel.GetAcsEmployeesDocuments(request);
        }

        /// <summary>
        /// Fetches a single AcsEmployeeDocumentsData for one employee id. The id passes through
        /// unchecked, as it does in GetAcsEmployee.
        /// </summary>
        public AcsEmployeeDocumentsData GetAcsEmployeesDocuments(string id)
        {
            GetAcsEmployeesDocumentsRequest inValue = new GetAcsEmployeesDocumentsRequest();
            inValue.id = id;
            GetAcsEmployeesDocumentsResponse retVal = ((ILNetworkService)(this)).GetAcsEmployeesDocuments(inValue);
            return retVal.GetAcsEmployeesDocumentsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAcsEmployeesDocumentsResponse> ILNetworkService.GetAcsEmployeesDocumentsAsync(GetAcsEmployeesDocumentsRequest request)
        {
            return base.Channel.GetAcsEmployeesDocumentsAsync(request);
        }

        /// <summary>
        /// Async form. GetAcsEmployeesDocumentsResult on the awaited response holds the document
        /// data.
        /// </summary>
        public System.Threading.Tasks.Task<GetAcsEmployeesDocumentsResponse> GetAcsEmployeesDocumentsAsync(string id)
        {
            GetAcsEmployeesDocumentsRequest inValue = new GetAcsEmployeesDocumentsRequest();
            inValue.id = id;
            return ((ILNetworkService)(this)).GetAcsEmployeesDocumentsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsEmployeePhotoInfosResponse ILNetworkService.GetAcsEmployeePhotoInfos(GetAcsEmployeePhotoInfosRequest request)
        {
            return base.Channel.GetAcsEmployeePhotoInfos(request);
        }

        /// <summary>
        /// Takes no employee id and no paging arguments, only includeRemovedEmployees. The whole
        /// AcsEmployeePhotosInfo array arrives in one reply, so the size of the reply is set by the
        /// service.
        /// </summary>
        public AcsEmployeePhotosInfo[] GetAcsEmployeePhotoInfos(bool includeRemovedEmployees)
        {
            GetAcsEmployeePhotoInfosRequest inValue = new GetAcsEmployeePhotoInfosRequest();
            inValue.includeRemovedEmployees = includeRemovedEmployees;
            GetAcsEmployeePhotoInfosResponse retVal = ((ILNetworkService)(this)).GetAcsEmployeePhotoInfos(inValue);
            return retVal.GetAcsEmployeePhotoInfosResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAcsEmployeePhotoInfosResponse> ILNetworkService.GetAcsEmployeePhotoInfosAsync(GetAcsEmployeePhotoInfosRequest request)
        {
            return base.Channel.GetAcsEmployeePhotoInfosAsync(request);
        }

        /// <summary>
        /// Async form that builds its request from the single flag.
        /// </summary>
        public System.Threading.Tasks.Task<GetAcsEmployeePhotoInfosResponse> GetAcsEmployeePhotoInfosAsync(bool includeRemovedEmployees)
        {
            GetAcsEmployeePhotoInfosRequest inValue = new GetAcsEmployeePhotoInfosRequest();
            inValue.includeRemovedEmployees = includeRemovedEmployees;
            return ((ILNetworkService)(this)).GetAcsEmployeePhotoInfosAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsEmployeePhotoResponse ILNetworkService.GetAcsEmployeePhoto(GetAcsEmployeePhotoRequest request)
        {
            return base.Channel.GetAcsEmployeePhoto(request);
        }

        /// <summary>
        /// Returns photo bytes for an employee id and photo number. The byte array is handed back
        /// untouched, with no format detection or decoding, and photoNumber is not range-checked on
        /// this side.
        /// </summary>
        public byte[] GetAcsEmployeePhoto(string employeeId, int photoNumber)
        {
            GetAcsEmployeePhotoRequest inValue = new GetAcsEmployeePhotoRequest();
            inValue.employeeId = employeeId;
            inValue.photoNumber = photoNumber;
            GetAcsEmployeePhotoResponse retVal = ((ILNetworkService)(this)).GetAcsEmployeePhoto(inValue);
            return retVal.GetAcsEmployeePhotoResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAcsEmployeePhotoResponse> ILNetworkService.GetAcsEmployeePhotoAsync(GetAcsEmployeePhotoRequest request)
        {
            return base.Channel.GetAcsEmployeePhotoAsync(request);
        }

        /// <summary>
        /// Async form. GetAcsEmployeePhotoResult on the awaited response holds the byte array.
        /// </summary>
        public System.Threading.Tasks.Task<GetAcsEmployeePhotoResponse> GetAcsEmployeePhotoAsync(string employeeId, int photoNumber)
        {
            GetAcsEmployeePhotoRequest inValue = new GetAcsEmployeePhotoRequest();
            inValue.employeeId = employeeId;
            inValue.photoNumber = photoNumber;
            return ((ILNetworkService)(this)).GetAcsEmployeePhotoAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsEmployeePhotoByTypeResponse ILNetworkService.GetAcsEmployeePhotoByType(GetAcsEmployeePhotoByTypeRequest request)
        {
            return base.Channel.GetAcsEmployeePhotoByType(request);
        }

        /// <summary>
        /// Same as GetAcsEmployeePhoto but adds an EmployeeImageType value. All three values are
        /// placed into the request unchanged, and the returned bytes are likewise not inspected.
        /// </summary>
        public byte[] GetAcsEmployeePhotoByType(string employeeId, int photoNumber, EmployeeImageType imageType)
        {
            GetAcsEmployeePhotoByTypeRequest inValue = new GetAcsEmployeePhotoByTypeRequest();
            inValue.employeeId = employeeId;
            inValue.photoNumber = photoNumber;
            inValue.imageType = imageType;
            GetAcsEmployeePhotoByTypeResponse retVal = ((ILNetworkService)(this)).GetAcsEmployeePhotoByType(inValue);
            return retVal.GetAcsEmployeePhotoByTypeResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAcsEmployeePhotoByTypeResponse> ILNetworkService.GetAcsEmployeePhotoByTypeAsync(GetAcsEmployeePhotoByTypeRequest request)
        {
            return base.Channel.GetAcsEmployeePhotoByTypeAsync(request);
        }

        /// <summary>
        /// Async form. It fills the same three fields as the blocking wrapper and must be kept in
        /// step with it.
        /// </summary>
        public System.Threading.Tasks.Task<GetAcsEmployeePhotoByTypeResponse> GetAcsEmployeePhotoByTypeAsync(string employeeId, int photoNumber, EmployeeImageType imageType)
        {
            GetAcsEmployeePhotoByTypeRequest inValue = new GetAcsEmployeePhotoByTypeRequest();
            inValue.employeeId = employeeId;
            inValue.photoNumber = photoNumber;
            inValue.imageType = imageType;
            return ((ILNetworkService)(this)).GetAcsEmployeePhotoByTypeAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEmployeesByAccessLevelResponse ILNetworkService.GetEmployeesByAccessLevel(GetEmployeesByAccessLevelRequest request)
        {
            return base.Channel.GetEmployeesByAccessLevel(request);
        }

        /// <summary>
        /// Returns EmployeeShortInfo entries for one access level id, which is passed through as a
        /// plain string.
        /// </summary>
        public EmployeeShortInfo[] GetEmployeesByAccessLevel(string accessLevelId)
        {
            GetEmployeesByAccessLevelRequest inValue = new GetEmployeesByAccessLevelRequest();
            inValue.accessLevelId = accessLevelId;
            GetEmployeesByAccessLevelResponse retVal = ((ILNetworkService)(this)).GetEmployeesByAccessLevel(inValue);
            return retVal.GetEmployeesByAccessLevelResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEmployeesByAccessLevelResponse> ILNetworkService.GetEmployeesByAccessLevelAsync(GetEmployeesByAccessLevelRequest request)
        {
            return base.Channel.GetEmployeesByAccessLevelAsync(request);
        }

        /// <summary>
        /// Async form. GetEmployeesByAccessLevelResult holds the EmployeeShortInfo array.
        /// </summary>
        public System.Threading.Tasks.Task<GetEmployeesByAccessLevelResponse> GetEmployeesByAccessLevelAsync(string accessLevelId)
        {
            GetEmployeesByAccessLevelRequest inValue = new GetEmployeesByAccessLevelRequest();
            inValue.accessLevelId = accessLevelId;
            return ((ILNetworkService)(this)).GetEmployeesByAccessLevelAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsKeysForEmployeeResponse ILNetworkService.GetAcsKeysForEmployee(GetAcsKeysForEmployeeRequest request)
        {
            return base.Channel.GetAcsKeysForEmployee(request);
        }

        /// <summary>
        /// Returns the AcsKeyInfo array for one employee id. GetAcsKeysForEmployeeWithLost and
        /// GetAcsKeysForEmployeeWithLostIncludeRemovedEmployees below send extra flags, and each is
        /// its own service operation rather than an overload of this one.
        /// </summary>
        public AcsKeyInfo[] GetAcsKeysForEmployee(string employeeId)
        {
            GetAcsKeysForEmployeeRequest inValue = new GetAcsKeysForEmployeeRequest();
            inValue.employeeId = employeeId;
            GetAcsKeysForEmployeeResponse retVal = ((ILNetworkService)(this)).GetAcsKeysForEmployee(inValue);
            return retVal.GetAcsKeysForEmployeeResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAcsKeysForEmployeeResponse> ILNetworkService.GetAcsKeysForEmployeeAsync(GetAcsKeysForEmployeeRequest request)
        {
            return base.Channel.GetAcsKeysForEmployeeAsync(request);
        }

        /// <summary>
        /// Async form of the plain per-employee key query.
        /// </summary>
        public System.Threading.Tasks.Task<GetAcsKeysForEmployeeResponse> GetAcsKeysForEmployeeAsync(string employeeId)
        {
            GetAcsKeysForEmployeeRequest inValue = new GetAcsKeysForEmployeeRequest();
            inValue.employeeId = employeeId;
            return ((ILNetworkService)(this)).GetAcsKeysForEmployeeAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEmployeesByCardTypeResponse ILNetworkService.GetEmployeesByCardType(GetEmployeesByCardTypeRequest request)
        {
            return base.Channel.GetEmployeesByCardType(request);
        }

        /// <summary>
        /// Sends a card type string and an optional DateTime. Because the Nullable is assigned as
        /// is, passing null keeps the request field null instead of replacing it with a default
        /// date.
        /// </summary>
        public EmployeeModificationInfo[] GetEmployeesByCardType(string cardType, System.Nullable<System.DateTime> moficationDateTime)
        {
            GetEmployeesByCardTypeRequest inValue = new GetEmployeesByCardTypeRequest();
            inValue.cardType = cardType;
            inValue.moficationDateTime = moficationDateTime;
            GetEmployeesByCardTypeResponse retVal = ((ILNetworkService)(this)).GetEmployeesByCardType(inValue);
            return retVal.GetEmployeesByCardTypeResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEmployeesByCardTypeResponse> ILNetworkService.GetEmployeesByCardTypeAsync(GetEmployeesByCardTypeRequest request)
        {
            return base.Channel.GetEmployeesByCardTypeAsync(request);
        }

        /// <summary>
        /// Async form. GetEmployeesByCardTypeResult holds the EmployeeModificationInfo array.
        /// </summary>
        public System.Threading.Tasks.Task<GetEmployeesByCardTypeResponse> GetEmployeesByCardTypeAsync(string cardType, System.Nullable<System.DateTime> moficationDateTime)
        {
            GetEmployeesByCardTypeRequest inValue = new GetEmployeesByCardTypeRequest();
            inValue.cardType = cardType;
            inValue.moficationDateTime = moficationDateTime;
            return ((ILNetworkService)(this)).GetEmployeesByCardTypeAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAssignedAcsKeyByKeyNumberResponse ILNetworkService.GetAssignedAcsKeyByKeyNumber(GetAssignedAcsKeyByKeyNumberRequest request)
        {
            return base.Channel.GetAssignedAcsKeyByKeyNumber(request);
        }

        /// <summary>
        /// Resolves a long key number to a single AcsKeyInfo. The number's type matches the
        /// keyNumber used by GetAcsEmployeeForRemoteTerminal.
        /// </summary>
        public AcsKeyInfo GetAssignedAcsKeyByKeyNumber(long keyNumber)
        {
            GetAssignedAcsKeyByKeyNumberRequest inValue = new GetAssignedAcsKeyByKeyNumberRequest();
            inValue.keyNumber = keyNumber;
            GetAssignedAcsKeyByKeyNumberResponse retVal = ((ILNetworkService)(this)).GetAssignedAcsKeyByKeyNumber(inValue);
            return retVal.GetAssignedAcsKeyByKeyNumberResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAssignedAcsKeyByKeyNumberResponse> ILNetworkService.GetAssignedAcsKeyByKeyNumberAsync(GetAssignedAcsKeyByKeyNumberRequest request)
        {
            return base.Channel.GetAssignedAcsKeyByKeyNumberAsync(request);
        }

        /// <summary>
        /// Async form. GetAssignedAcsKeyByKeyNumberResult holds the AcsKeyInfo.
        /// </summary>
        public System.Threading.Tasks.Task<GetAssignedAcsKeyByKeyNumberResponse> GetAssignedAcsKeyByKeyNumberAsync(long keyNumber)
        {
            GetAssignedAcsKeyByKeyNumberRequest inValue = new GetAssignedAcsKeyByKeyNumberRequest();
            inValue.keyNumber = keyNumber;
            return ((ILNetworkService)(this)).GetAssignedAcsKeyByKeyNumberAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsKeysForEmployeeWithLostResponse ILNetworkService.GetAcsKeysForEmployeeWithLost(GetAcsKeysForEmployeeWithLostRequest request)
        {
            return base.Channel.GetAcsKeysForEmployeeWithLost(request);
        }

        /// <summary>
        /// Adds the withLost flag to the per-employee key query. The flag goes into the request
        /// exactly as given.
        /// </summary>
        public AcsKeyInfo[] GetAcsKeysForEmployeeWithLost(string employeeId, bool withLost)
        {
            GetAcsKeysForEmployeeWithLostRequest inValue = new GetAcsKeysForEmployeeWithLostRequest();
            inValue.employeeId = employeeId;
            inValue.withLost = withLost;
            GetAcsKeysForEmployeeWithLostResponse retVal = ((ILNetworkService)(this)).GetAcsKeysForEmployeeWithLost(inValue);
            return retVal.GetAcsKeysForEmployeeWithLostResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAcsKeysForEmployeeWithLostResponse> ILNetworkService.GetAcsKeysForEmployeeWithLostAsync(GetAcsKeysForEmployeeWithLostRequest request)
        {
            return base.Channel.GetAcsKeysForEmployeeWithLostAsync(request);
        }

        /// <summary>
        /// Async form. Both fields are set the same way as in the blocking wrapper.
        /// </summary>
        public System.Threading.Tasks.Task<GetAcsKeysForEmployeeWithLostResponse> GetAcsKeysForEmployeeWithLostAsync(string employeeId, bool withLost)
        {
            GetAcsKeysForEmployeeWithLostRequest inValue = new GetAcsKeysForEmployeeWithLostRequest();
            inValue.employeeId = employeeId;
            inValue.withLost = withLost;
            return ((ILNetworkService)(this)).GetAcsKeysForEmployeeWithLostAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResponse ILNetworkService.GetAcsKeysForEmployeeWithLostIncludeRemovedEmployees(GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesRequest request)
        {
            return base.Channel.GetAcsKeysForEmployeeWithLostIncludeRemovedEmployees(request);
        }

        /// <summary>
        /// The widest of the three key queries, sending employeeId, withLost and
        /// includeRemovedEmployees together in one request.
        /// </summary>
        public AcsKeyInfo[] GetAcsKeysForEmployeeWithLostIncludeRemovedEmployees(string employeeId, bool withLost, bool includeRemovedEmployees)
        {
            GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesRequest inValue = new GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesRequest();
            inValue.employeeId = employeeId;
            inValue.withLost = withLost;
            inValue.includeRemovedEmployees = includeRemovedEmployees;
            GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResponse retVal = ((ILNetworkService)(this)).GetAcsKeysForEmployeeWithLostIncludeRemovedEmployees(inValue);
            return retVal.GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResponse> ILNetworkService.GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesAsync(GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesRequest request)
        {
            return base.Channel.GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesAsync(request);
        }

        /// <summary>
        /// Async form. The response wrapper's
        /// GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResult holds the key array.
        /// </summary>
        public System.Threading.Tasks.Task<GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesResponse> GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesAsync(string employeeId, bool withLost, bool includeRemovedEmployees)
        {
            GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesRequest inValue = new GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesRequest();
            inValue.employeeId = employeeId;
            inValue.withLost = withLost;
            inValue.includeRemovedEmployees = includeRemovedEmployees;
            return ((ILNetworkService)(this)).GetAcsKeysForEmployeeWithLostIncludeRemovedEmployeesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FindEmployeesResponse ILNetworkService.FindEmployees(FindEmployeesRequest request)
        {
            return base.Channel.FindEmployees(request);
        }

        /// <summary>
        /// Passes a SearchCondition object through unchanged and returns AcsEmployee entries, which
        /// are a different type from the AcsEmployeeFull returned by the lookups above.
        /// </summary>
        public AcsEmployee[] FindEmployees(SearchCondition searchCondition)
        {
            FindEmployeesRequest inValue = new FindEmployeesRequest();
            inValue.searchCondition = searchCondition;
            FindEmployeesResponse retVal = ((ILNetworkService)(this)).FindEmployees(inValue);
            return retVal.FindEmployeesResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FindEmployeesResponse> ILNetworkService.FindEmployeesAsync(FindEmployeesRequest request)
        {
            return base.Channel.FindEmployeesAsync(request);
        }

        /// <summary>
        /// Async form. FindEmployeesResult on the awaited response holds the AcsEmployee array.
        /// </summary>
        public System.Threading.Tasks.Task<FindEmployeesResponse> FindEmployeesAsync(SearchCondition searchCondition)
        {
            FindEmployeesRequest inValue = new FindEmployeesRequest();
            inValue.searchCondition = searchCondition;
            return ((ILNetworkService)(this)).FindEmployeesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FindGroupsResponse ILNetworkService.FindGroups(FindGroupsRequest request)
        {
            return base.Channel.FindGroups(request);
        }

        /// <summary>
        /// Searches groups by a name string and a GroupTypeSearch value and returns only string
        /// values. Neither argument is checked or trimmed before it is sent.
        /// </summary>
        public string[] FindGroups(string name, GroupTypeSearch typeSearch)
        {
            FindGroupsRequest inValue = new FindGroupsRequest();
            inValue.name = name;
            inValue.typeSearch = typeSearch;
            FindGroupsResponse retVal = ((ILNetworkService)(this)).FindGroups(inValue);
            return retVal.FindGroupsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FindGroupsResponse> ILNetworkService.FindGroupsAsync(FindGroupsRequest request)
        {
            return base.Channel.FindGroupsAsync(request);
        }

        /// <summary>
        /// Async form. FindGroupsResult holds the string array.
        /// </summary>
        public System.Threading.Tasks.Task<FindGroupsResponse> FindGroupsAsync(string name, GroupTypeSearch typeSearch)
        {
            FindGroupsRequest inValue = new FindGroupsRequest();
            inValue.name = name;
            inValue.typeSearch = typeSearch;
            return ((ILNetworkService)(this)).FindGroupsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FindVehicleResponse ILNetworkService.FindVehicle(FindVehicleRequest request)
        {
            return base.Channel.FindVehicle(request);
        }

        /// <summary>
        /// Vehicle search that sends a name and search type along with a sort column and SortOrder.
        /// This code does no sorting of its own, so any ordering of the AcsVehicleSearched array
        /// comes from the service.
        /// </summary>
        public AcsVehicleSearched[] FindVehicle(string name, VehicleTypeSearch typeSearch, VehicleSortColumn sortColumn, SortOrder sortOrder)
        {
            FindVehicleRequest inValue = new FindVehicleRequest();
            inValue.name = name;
            inValue.typeSearch = typeSearch;
            inValue.sortColumn = sortColumn;
            inValue.sortOrder = sortOrder;
            FindVehicleResponse retVal = ((ILNetworkService)(this)).FindVehicle(inValue);
            return retVal.FindVehicleResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FindVehicleResponse> ILNetworkService.FindVehicleAsync(FindVehicleRequest request)
        {
            return base.Channel.FindVehicleAsync(request);
        }

        /// <summary>
        /// Async form. Awaiting callers read FindVehicleResult from the FindVehicleResponse wrapper
        /// to get the AcsVehicleSearched array.
        /// </summary>
        public System.Threading.Tasks.Task<FindVehicleResponse> FindVehicleAsync(string name, VehicleTypeSearch typeSearch, VehicleSortColumn sortColumn, SortOrder sortOrder)
        {
            FindVehicleRequest inValue = new FindVehicleRequest();
            inValue.name = name;
            inValue.typeSearch = typeSearch;
            inValue.sortColumn = sortColumn;
            inValue.sortOrder = sortOrder;
            return ((ILNetworkService)(this)).FindVehicleAsync(inValue);
        }
    }
}
