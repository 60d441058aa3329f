/*
 * Exposes the operations of a remote ILNetworkService as ordinary method calls. The operations
 * cover dictionary elements, card types, branches, incidents and violations, organization and
 * subdivision lookups for employees and vehicles, employee positions and employee groups. Each
 * operation has explicit interface members that hand a request object straight to base.Channel,
 * the proxy ClientBase creates for the configured endpoint. Public overloads take plain arguments,
 * copy them into a new request and call the explicit member through a cast to ILNetworkService.
 * Synchronous overloads block for the reply and return only its result property, while
 * asynchronous overloads return a Task of the whole response wrapper. No state is held here beyond
 * the channel the base class owns, and every call builds a fresh request object, so calls do not
 * affect one another through this class.
 */
namespace CalraTec {
    public partial class LNetworkServiceClient : System.ServiceModel.ClientBase<ILNetworkService>, ILNetworkService {
        
        /// <summary>
        /// Copies its six arguments into a new GetDictionaryElementsRequest and routes it to the
        /// request-taking async member. The returned Task carries the whole response, so after
        /// awaiting, callers must still read the result property inside it. isIgnoreIncientRigths
        /// is forwarded unchanged as a plain flag, and its meaning is decided by the service.
        /// </summary>
        public System.Threading.Tasks.Task<GetDictionaryElementsResponse> GetDictionaryElementsAsync(int pageNumber, int pageSize, DictionaryElementSortedColumn sortedColumn, SortOrder sortOrder, DictionaryType type, bool isIgnoreIncientRigths) {
            GetDictionaryElementsRequest inValue = new GetDictionaryElementsRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.type = type;
            inValue.isIgnoreIncientRigths = isIgnoreIncientRigths;
            // The cast is what reaches the explicit interface member. Without it, the name on this
            // class resolves only to the public overloads, which take plain arguments, so passing
            // inValue would not compile.
            return ((ILNetworkService)(this)).GetDictionaryElementsAsync(inValue);
        }
        
        /// <summary>
        /// The Advanced browsable state hides this member from IntelliSense where that filter is
        /// enabled, steering callers to the argument-based overloads below; it has no effect at run
        /// time.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDictionaryElementsWithFilterResponse ILNetworkService.GetDictionaryElementsWithFilter(GetDictionaryElementsWithFilterRequest request) {
            // The channel serializes the request and blocks the calling thread until a reply
            // arrives or the binding's send timeout elapses. Failures come back as WCF exceptions
            // such as FaultException, CommunicationException or TimeoutException rather than as a
            // return value, and an unhandled fault can leave the client unusable for later calls.
            return base.Channel.GetDictionaryElementsWithFilter(request);
        }
        
        /// <summary>
        /// Takes the same paging, sorting and type arguments as GetDictionaryElementsAsync plus a
        /// DictionaryElementsFilter. A null filter is sent as null, and how the service treats it
        /// is up to the service. Example: GetDictionaryElementsWithFilter(2, 50, col, order, type,
        /// false, f) yields a request whose seven fields mirror those arguments, and the caller
        /// gets back only the DictionaryElementsInfoData inside the response.
        /// </summary>
        public DictionaryElementsInfoData GetDictionaryElementsWithFilter(int pageNumber, int pageSize, DictionaryElementSortedColumn sortedColumn, SortOrder sortOrder, DictionaryType type, bool isIgnoreIncientRigths, DictionaryElementsFilter filter) {
            GetDictionaryElementsWithFilterRequest inValue = new GetDictionaryElementsWithFilterRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.type = type;
            inValue.isIgnoreIncientRigths = isIgnoreIncientRigths;
            inValue.filter = filter;
            GetDictionaryElementsWithFilterResponse retVal = ((ILNetworkService)(this)).GetDictionaryElementsWithFilter(inValue);
            // Unwrapping here is the one behavioral difference from the async overload, which
            // returns the wrapper; code switching between the two must add or drop this property
            // access.
            return retVal.GetDictionaryElementsWithFilterResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDictionaryElementsWithFilterResponse> ILNetworkService.GetDictionaryElementsWithFilterAsync(GetDictionaryElementsWithFilterRequest request) {
            // The Task returned by the channel completes when the reply arrives; service faults
            // and transport errors are raised when the Task is awaited, not when this member
            // returns.
            return base.Channel.GetDictionaryElementsWithFilterAsync(request);
        }
        
        /// <summary>
        /// Builds the request on the calling thread and returns the channel's Task without awaiting
        /// it. No continuation runs in this method, and an exception thrown while starting the call
        /// propagates directly from here instead of through the Task.
        /// </summary>
        public System.Threading.Tasks.Task<GetDictionaryElementsWithFilterResponse> GetDictionaryElementsWithFilterAsync(int pageNumber, int pageSize, DictionaryElementSortedColumn sortedColumn, SortOrder sortOrder, DictionaryType type, bool isIgnoreIncientRigths, DictionaryElementsFilter filter) {
            GetDictionaryElementsWithFilterRequest inValue = new GetDictionaryElementsWithFilterRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.type = type;
            inValue.isIgnoreIncientRigths = isIgnoreIncientRigths;
            inValue.filter = filter;
            return ((ILNetworkService)(this)).GetDictionaryElementsWithFilterAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCardTypeResponse ILNetworkService.GetCardType(GetCardTypeRequest request) {
            // Same pass-through shape as every explicit member in this class: no argument checks,
            // no retries and no translation of exceptions.
            return base.Channel.GetCardType(request);
        }
        
        /// <summary>
        /// Places id in the request unchanged, including null or empty strings, and returns the
        /// CardTypeInfo from the response's GetCardTypeResult. No local check decides whether a
        /// card type exists; that is left to the service's reply.
        /// </summary>
        public CardTypeInfo GetCardType(string id) {
            GetCardTypeRequest inValue = new GetCardTypeRequest();
            inValue.id = id;
            GetCardTypeResponse retVal = ((ILNetworkService)(this)).GetCardType(inValue);
            return retVal.GetCardTypeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCardTypeResponse> ILNetworkService.GetCardTypeAsync(GetCardTypeRequest request) {
            return base.Channel.GetCardTypeAsync(request);
        }
        
        /// <summary>
        /// Async counterpart of GetCardType; callers read GetCardTypeResult from the awaited
        /// response themselves.
        /// </summary>
        public System.Threading.Tasks.Task<GetCardTypeResponse> GetCardTypeAsync(string id) {
            GetCardTypeRequest inValue = new GetCardTypeRequest();
            inValue.id = id;
            return ((ILNetworkService)(this)).GetCardTypeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllBranchResponse ILNetworkService.GetAllBranch(GetAllBranchRequest request) {
            // Forwards the branch page request unchanged. Any paging limits are enforced, if at
            // all, by the service and not here.
            return base.Channel.GetAllBranch(request);
        }
        
        /// <summary>
        /// Four arguments select one page of branches and their order. pageNumber and pageSize are
        /// ints passed through without range checks, so zero, negative or very large values reach
        /// the service as given. There is no filter field, unlike the incident and dictionary
        /// queries.
        /// </summary>
        public BranchData GetAllBranch(int pageNumber, int pageSize, BranchSortedColumn sortedColumn, SortOrder sortOrder) {
            GetAllBranchRequest inValue = new GetAllBranchRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            GetAllBranchResponse retVal = ((ILNetworkService)(this)).GetAllBranch(inValue);
            return retVal.GetAllBranchResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllBranchResponse> ILNetworkService.GetAllBranchAsync(GetAllBranchRequest request) {
            return base.Channel.GetAllBranchAsync(request);
        }
        
        /// <summary>
        /// Same four fields as GetAllBranch, returned as a Task of the full GetAllBranchResponse
        /// rather than the BranchData inside it.
        /// </summary>
        public System.Threading.Tasks.Task<GetAllBranchResponse> GetAllBranchAsync(int pageNumber, int pageSize, BranchSortedColumn sortedColumn, SortOrder sortOrder) {
            GetAllBranchRequest inValue = new GetAllBranchRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            return ((ILNetworkService)(this)).GetAllBranchAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBranchResponse ILNetworkService.GetBranch(GetBranchRequest request) {
            return base.Channel.GetBranch(request);
        }
        
        /// <summary>
        /// The parameter and the request field both keep the _id spelling, unlike the id used by
        /// GetCardType and GetIncident. The BranchInfo returned is taken from GetBranchResult.
        /// </summary>
        public BranchInfo GetBranch(string _id) {
            GetBranchRequest inValue = new GetBranchRequest();
            inValue._id = _id;
            GetBranchResponse retVal = ((ILNetworkService)(this)).GetBranch(inValue);
            return retVal.GetBranchResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetBranchResponse> ILNetworkService.GetBranchAsync(GetBranchRequest request) {
            return base.Channel.GetBranchAsync(request);
        }
        
        /// <summary>
        /// Async form of GetBranch; the _id value is copied into the request before the Task is
        /// started.
        /// </summary>
        public System.Threading.Tasks.Task<GetBranchResponse> GetBranchAsync(string _id) {
            GetBranchRequest inValue = new GetBranchRequest();
            inValue._id = _id;
            return ((ILNetworkService)(this)).GetBranchAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIncidentsResponse ILNetworkService.GetIncidents(GetIncidentsRequest request) {
            // Sends one incident query containing paging, sorting and filter values, and blocks
            // until its reply.
            return base.Channel.GetIncidents(request);
        }
        
        /// <summary>
        /// Combines paging, an IncidentSortedColumn, a sort order and an IncidentsFilter in a
        /// single request. All five travel together, so one call yields one page of
        /// IncidentsInfoData as the service computes it. Example: GetIncidents(1, 20, col, order,
        /// filter) sets exactly those five request fields and returns GetIncidentsResult.
        /// </summary>
        public IncidentsInfoData GetIncidents(int pageNumber, int pageSize, IncidentSortedColumn sortedColumn, SortOrder sortOrder, IncidentsFilter filter) {
            GetIncidentsRequest inValue = new GetIncidentsRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.filter = filter;
            GetIncidentsResponse retVal = ((ILNetworkService)(this)).GetIncidents(inValue);
            return retVal.GetIncidentsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIncidentsResponse> ILNetworkService.GetIncidentsAsync(GetIncidentsRequest request) {
            return base.Channel.GetIncidentsAsync(request);
        }
        
        /// <summary>
        /// Builds the same five-field request as GetIncidents; the awaited response exposes the
        /// page through GetIncidentsResult.
        /// </summary>
        public System.Threading.Tasks.Task<GetIncidentsResponse> GetIncidentsAsync(int pageNumber, int pageSize, IncidentSortedColumn sortedColumn, SortOrder sortOrder, IncidentsFilter filter) {
            GetIncidentsRequest inValue = new GetIncidentsRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            inValue.filter = filter;
            return ((ILNetworkService)(this)).GetIncidentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIncidentResponse ILNetworkService.GetIncident(GetIncidentRequest request) {
            return base.Channel.GetIncident(request);
        }
        
        /// <summary>
        /// Fetches one incident by id and returns the IncidentElementFullInfo from the response, in
        /// contrast to the paged IncidentsInfoData returned by GetIncidents.
        /// </summary>
        public IncidentElementFullInfo GetIncident(string id) {
            GetIncidentRequest inValue = new GetIncidentRequest();
            inValue.id = id;
            GetIncidentResponse retVal = ((ILNetworkService)(this)).GetIncident(inValue);
            return retVal.GetIncidentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIncidentResponse> ILNetworkService.GetIncidentAsync(GetIncidentRequest request) {
            return base.Channel.GetIncidentAsync(request);
        }
        
        /// <summary>
        /// Async counterpart of GetIncident with the same single id field.
        /// </summary>
        public System.Threading.Tasks.Task<GetIncidentResponse> GetIncidentAsync(string id) {
            GetIncidentRequest inValue = new GetIncidentRequest();
            inValue.id = id;
            return ((ILNetworkService)(this)).GetIncidentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchFirebirdIncidentsResponse ILNetworkService.SearchFirebirdIncidents(SearchFirebirdIncidentsRequest request) {
            // Forwards the search request unchanged to the channel.
            return base.Channel.SearchFirebirdIncidents(request);
        }
        
        /// <summary>
        /// Takes only a ViolatorFilter and has no paging arguments, so every match comes back as
        /// one array in a single reply. The reply's size is bounded only by the binding's message
        /// limits; exceeding them raises a communication error instead of returning a partial
        /// array.
        /// </summary>
        public FirebirdIncidentEventsResult[] SearchFirebirdIncidents(ViolatorFilter filter) {
            SearchFirebirdIncidentsRequest inValue = new SearchFirebirdIncidentsRequest();
            inValue.filter = filter;
            SearchFirebirdIncidentsResponse retVal = ((ILNetworkService)(this)).SearchFirebirdIncidents(inValue);
            return retVal.SearchFirebirdIncidentsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SearchFirebirdIncidentsResponse> ILNetworkService.SearchFirebirdIncidentsAsync(SearchFirebirdIncidentsRequest request) {
            return base.Channel.SearchFirebirdIncidentsAsync(request);
        }
        
        /// <summary>
        /// Async form of the search above; the awaited response holds the array in
        /// SearchFirebirdIncidentsResult.
        /// </summary>
        public System.Threading.Tasks.Task<SearchFirebirdIncidentsResponse> SearchFirebirdIncidentsAsync(ViolatorFilter filter) {
            SearchFirebirdIncidentsRequest inValue = new SearchFirebirdIncidentsRequest();
            inValue.filter = filter;
            return ((ILNetworkService)(this)).SearchFirebirdIncidentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FindViolationByEmployeeResponse ILNetworkService.FindViolationByEmployee(FindViolationByEmployeeRequest request) {
            return base.Channel.FindViolationByEmployee(request);
        }
        
        /// <summary>
        /// Uses the same ViolatorFilter type as SearchFirebirdIncidents but stores it in a request
        /// field named violatorFilter rather than filter. The result is a Violation array taken
        /// straight from the response.
        /// </summary>
        public Violation[] FindViolationByEmployee(ViolatorFilter violatorFilter) {
            FindViolationByEmployeeRequest inValue = new FindViolationByEmployeeRequest();
            inValue.violatorFilter = violatorFilter;
            FindViolationByEmployeeResponse retVal = ((ILNetworkService)(this)).FindViolationByEmployee(inValue);
            return retVal.FindViolationByEmployeeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FindViolationByEmployeeResponse> ILNetworkService.FindViolationByEmployeeAsync(FindViolationByEmployeeRequest request) {
            return base.Channel.FindViolationByEmployeeAsync(request);
        }
        
        /// <summary>
        /// Async counterpart of FindViolationByEmployee, returning the wrapper whose
        /// FindViolationByEmployeeResult holds the array.
        /// </summary>
        public System.Threading.Tasks.Task<FindViolationByEmployeeResponse> FindViolationByEmployeeAsync(ViolatorFilter violatorFilter) {
            FindViolationByEmployeeRequest inValue = new FindViolationByEmployeeRequest();
            inValue.violatorFilter = violatorFilter;
            return ((ILNetworkService)(this)).FindViolationByEmployeeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetIncidentTemplatesResponse ILNetworkService.GetIncidentTemplates(GetIncidentTemplatesRequest request) {
            return base.Channel.GetIncidentTemplates(request);
        }
        
        /// <summary>
        /// Takes no arguments, but the explicit member still needs a request object, so an empty
        /// GetIncidentTemplatesRequest is created with no fields set before the call.
        /// </summary>
        public IncidentTemplateInfo[] GetIncidentTemplates() {
            GetIncidentTemplatesRequest inValue = new GetIncidentTemplatesRequest();
            GetIncidentTemplatesResponse retVal = ((ILNetworkService)(this)).GetIncidentTemplates(inValue);
            return retVal.GetIncidentTemplatesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIncidentTemplatesResponse> ILNetworkService.GetIncidentTemplatesAsync(GetIncidentTemplatesRequest request) {
            return base.Channel.GetIncidentTemplatesAsync(request);
        }
        
        /// <summary>
        /// Creates the same empty request as the synchronous form and returns the channel's Task
        /// directly.
        /// </summary>
        public System.Threading.Tasks.Task<GetIncidentTemplatesResponse> GetIncidentTemplatesAsync() {
            GetIncidentTemplatesRequest inValue = new GetIncidentTemplatesRequest();
            return ((ILNetworkService)(this)).GetIncidentTemplatesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrganizationForEmployeeResponse ILNetworkService.GetOrganizationForEmployee(GetOrganizationForEmployeeRequest request) {
            return base.Channel.GetOrganizationForEmployee(request);
        }
        
        /// <summary>
        /// Looks up organizations by employeeId and returns them as DictionaryElementInfo entries,
        /// the same element type the dictionary queries above use.
        /// </summary>
        public DictionaryElementInfo[] GetOrganizationForEmployee(string employeeId) {
            GetOrganizationForEmployeeRequest inValue = new GetOrganizationForEmployeeRequest();
            inValue.employeeId = employeeId;
            GetOrganizationForEmployeeResponse retVal = ((ILNetworkService)(this)).GetOrganizationForEmployee(inValue);
            return retVal.GetOrganizationForEmployeeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrganizationForEmployeeResponse> ILNetworkService.GetOrganizationForEmployeeAsync(GetOrganizationForEmployeeRequest request) {
            return base.Channel.GetOrganizationForEmployeeAsync(request);
        }
        
        /// <summary>
        /// Async form; the employeeId string is copied as given, with null or empty values not
        /// rejected here.
        /// </summary>
        public System.Threading.Tasks.Task<GetOrganizationForEmployeeResponse> GetOrganizationForEmployeeAsync(string employeeId) {
            GetOrganizationForEmployeeRequest inValue = new GetOrganizationForEmployeeRequest();
            inValue.employeeId = employeeId;
            return ((ILNetworkService)(this)).GetOrganizationForEmployeeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSubdivisionsForEmployeeResponse ILNetworkService.GetSubdivisionsForEmployee(GetSubdivisionsForEmployeeRequest request) {
            return base.Channel.GetSubdivisionsForEmployee(request);
        }
        
        /// <summary>
        /// Requires both employeeId and organizationId. Nothing here checks that organizationId
        /// belongs to that employee, so any pairing is sent as given and resolved by the service.
        /// </summary>
        public DictionaryElementInfo[] GetSubdivisionsForEmployee(string employeeId, string organizationId) {
            GetSubdivisionsForEmployeeRequest inValue = new GetSubdivisionsForEmployeeRequest();
            inValue.employeeId = employeeId;
            inValue.organizationId = organizationId;
            GetSubdivisionsForEmployeeResponse retVal = ((ILNetworkService)(this)).GetSubdivisionsForEmployee(inValue);
            return retVal.GetSubdivisionsForEmployeeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSubdivisionsForEmployeeResponse> ILNetworkService.GetSubdivisionsForEmployeeAsync(GetSubdivisionsForEmployeeRequest request) {
            return base.Channel.GetSubdivisionsForEmployeeAsync(request);
        }
        
        /// <summary>
        /// Same two-field request as GetSubdivisionsForEmployee, with the DictionaryElementInfo
        /// array left inside the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<GetSubdivisionsForEmployeeResponse> GetSubdivisionsForEmployeeAsync(string employeeId, string organizationId) {
            GetSubdivisionsForEmployeeRequest inValue = new GetSubdivisionsForEmployeeRequest();
            inValue.employeeId = employeeId;
            inValue.organizationId = organizationId;
            return ((ILNetworkService)(this)).GetSubdivisionsForEmployeeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrganizationAssignmentsForEmployeeResponse ILNetworkService.GetOrganizationAssignmentsForEmployee(GetOrganizationAssignmentsForEmployeeRequest request) {
            return base.Channel.GetOrganizationAssignmentsForEmployee(request);
        }
        
        /// <summary>
        /// The only argument, vehicleId, is written to the request field of the same name, and the
        /// method adds nothing beyond that. The result is an array of
        /// Employee2OrganizationAssignmentFull.
        /// </summary>
        public Employee2OrganizationAssignmentFull[] GetOrganizationAssignmentsForEmployee(string vehicleId) {
            GetOrganizationAssignmentsForEmployeeRequest inValue = new GetOrganizationAssignmentsForEmployeeRequest();
            inValue.vehicleId = vehicleId;
            GetOrganizationAssignmentsForEmployeeResponse retVal = ((ILNetworkService)(this)).GetOrganizationAssignmentsForEmployee(inValue);
            return retVal.GetOrganizationAssignmentsForEmployeeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrganizationAssignmentsForEmployeeResponse> ILNetworkService.GetOrganizationAssignmentsForEmployeeAsync(GetOrganizationAssignmentsForEmployeeRequest request) {
            return base.Channel.GetOrganizationAssignmentsForEmployeeAsync(request);
        }
        
        /// <summary>
        /// Async counterpart taking the same single vehicleId argument.
        /// </summary>
        public System.Threading.Tasks.Task<GetOrganizationAssignmentsForEmployeeResponse> GetOrganizationAssignmentsForEmployeeAsync(string vehicleId) {
            GetOrganizationAssignmentsForEmployeeRequest inValue = new GetOrganizationAssignmentsForEmployeeRequest();
            inValue.vehicleId = vehicleId;
            return ((ILNetworkService)(this)).GetOrganizationAssignmentsForEmployeeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesResponse ILNetworkService.GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployees(GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesRequest request) {
            return base.Channel.GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployees(request);
        }
        
        /// <summary>
        /// Extends the request above with includeRemovedEmployees. Only this flag distinguishes the
        /// two operations on the client side, and each maps to its own request and response types
        /// and its own service operation.
        /// </summary>
        public Employee2OrganizationAssignmentFull[] GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployees(string vehicleId, bool includeRemovedEmployees) {
            GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesRequest inValue = new GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesRequest();
            inValue.vehicleId = vehicleId;
            inValue.includeRemovedEmployees = includeRemovedEmployees;
            GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesResponse retVal = ((ILNetworkService)(this)).GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployees(inValue);
            return retVal.GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesResponse> ILNetworkService.GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesAsync(GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesRequest request) {
            return base.Channel.GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesAsync(request);
        }
        
        /// <summary>
        /// Sends both vehicleId and includeRemovedEmployees before starting the call; the awaited
        /// response exposes the array through its long-named result property.
        /// </summary>
        public System.Threading.Tasks.Task<GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesResponse> GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesAsync(string vehicleId, bool includeRemovedEmployees) {
            GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesRequest inValue = new GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesRequest();
            inValue.vehicleId = vehicleId;
            inValue.includeRemovedEmployees = includeRemovedEmployees;
            return ((ILNetworkService)(this)).GetOrganizationAssignmentsForEmployeeIncludeRemovedEmployeesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrganizationForVehicleResponse ILNetworkService.GetOrganizationForVehicle(GetOrganizationForVehicleRequest request) {
            return base.Channel.GetOrganizationForVehicle(request);
        }
        
        /// <summary>
        /// Vehicle-side counterpart of GetOrganizationForEmployee, returning DictionaryElementInfo
        /// entries for the given vehicleId.
        /// </summary>
        public DictionaryElementInfo[] GetOrganizationForVehicle(string vehicleId) {
            GetOrganizationForVehicleRequest inValue = new GetOrganizationForVehicleRequest();
            inValue.vehicleId = vehicleId;
            GetOrganizationForVehicleResponse retVal = ((ILNetworkService)(this)).GetOrganizationForVehicle(inValue);
            return retVal.GetOrganizationForVehicleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrganizationForVehicleResponse> ILNetworkService.GetOrganizationForVehicleAsync(GetOrganizationForVehicleRequest request) {
            return base.Channel.GetOrganizationForVehicleAsync(request);
        }
        
        /// <summary>
        /// Async form, with the single vehicleId copied into a new request on each call.
        /// </summary>
        public System.Threading.Tasks.Task<GetOrganizationForVehicleResponse> GetOrganizationForVehicleAsync(string vehicleId) {
            GetOrganizationForVehicleRequest inValue = new GetOrganizationForVehicleRequest();
            inValue.vehicleId = vehicleId;
            return ((ILNetworkService)(this)).GetOrganizationForVehicleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSubdivisionsForVehicleResponse ILNetworkService.GetSubdivisionsForVehicle(GetSubdivisionsForVehicleRequest request) {
            return base.Channel.GetSubdivisionsForVehicle(request);
        }
        
        /// <summary>
        /// Mirrors GetSubdivisionsForEmployee with vehicleId in place of employeeId. organizationId
        /// again passes through unchecked.
        /// </summary>
        public DictionaryElementInfo[] GetSubdivisionsForVehicle(string vehicleId, string organizationId) {
            GetSubdivisionsForVehicleRequest inValue = new GetSubdivisionsForVehicleRequest();
            inValue.vehicleId = vehicleId;
            inValue.organizationId = organizationId;
            GetSubdivisionsForVehicleResponse retVal = ((ILNetworkService)(this)).GetSubdivisionsForVehicle(inValue);
            return retVal.GetSubdivisionsForVehicleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSubdivisionsForVehicleResponse> ILNetworkService.GetSubdivisionsForVehicleAsync(GetSubdivisionsForVehicleRequest request) {
            return base.Channel.GetSubdivisionsForVehicleAsync(request);
        }
        
        /// <summary>
        /// Same two fields as the synchronous version, returned as a Task of the response wrapper.
        /// </summary>
        public System.Threading.Tasks.Task<GetSubdivisionsForVehicleResponse> GetSubdivisionsForVehicleAsync(string vehicleId, string organizationId) {
            GetSubdivisionsForVehicleRequest inValue = new GetSubdivisionsForVehicleRequest();
            inValue.vehicleId = vehicleId;
            inValue.organizationId = organizationId;
            return ((ILNetworkService)(this)).GetSubdivisionsForVehicleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOrganizationAssignmentsForVehicleResponse ILNetworkService.GetOrganizationAssignmentsForVehicle(GetOrganizationAssignmentsForVehicleRequest request) {
            return base.Channel.GetOrganizationAssignmentsForVehicle(request);
        }
        
        /// <summary>
        /// Returns the same Employee2OrganizationAssignmentFull element type as the employee
        /// assignment queries, but the flag here is named includeRemoved. Example:
        /// GetOrganizationAssignmentsForVehicle(v, true) sends vehicleId = v and includeRemoved =
        /// true.
        /// </summary>
        public Employee2OrganizationAssignmentFull[] GetOrganizationAssignmentsForVehicle(string vehicleId, bool includeRemoved) {
            GetOrganizationAssignmentsForVehicleRequest inValue = new GetOrganizationAssignmentsForVehicleRequest();
            inValue.vehicleId = vehicleId;
            inValue.includeRemoved = includeRemoved;
            GetOrganizationAssignmentsForVehicleResponse retVal = ((ILNetworkService)(this)).GetOrganizationAssignmentsForVehicle(inValue);
            return retVal.GetOrganizationAssignmentsForVehicleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrganizationAssignmentsForVehicleResponse> ILNetworkService.GetOrganizationAssignmentsForVehicleAsync(GetOrganizationAssignmentsForVehicleRequest request) {
            return base.Channel.GetOrganizationAssignmentsForVehicleAsync(request);
        }
        
        /// <summary>
        /// Async counterpart; both fields are set before the channel call is started.
        /// </summary>
        public System.Threading.Tasks.Task<GetOrganizationAssignmentsForVehicleResponse> GetOrganizationAssignmentsForVehicleAsync(string vehicleId, bool includeRemoved) {
            GetOrganizationAssignmentsForVehicleRequest inValue = new GetOrganizationAssignmentsForVehicleRequest();
            inValue.vehicleId = vehicleId;
            inValue.includeRemoved = includeRemoved;
            return ((ILNetworkService)(this)).GetOrganizationAssignmentsForVehicleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCardTypesResponse ILNetworkService.GetCardTypes(GetCardTypesRequest request) {
            // Forwards the card type page request unchanged to the channel.
            return base.Channel.GetCardTypes(request);
        }
        
        /// <summary>
        /// Pages through card types with the same four-argument shape as GetAllBranch, sorted by a
        /// CardTypeSortedColumn. It returns CardTypesInfoData, whereas GetCardType returns a single
        /// CardTypeInfo by id.
        /// </summary>
        public CardTypesInfoData GetCardTypes(int pageNumber, int pageSize, CardTypeSortedColumn sortedColumn, SortOrder sortOrder) {
            GetCardTypesRequest inValue = new GetCardTypesRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            GetCardTypesResponse retVal = ((ILNetworkService)(this)).GetCardTypes(inValue);
            return retVal.GetCardTypesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCardTypesResponse> ILNetworkService.GetCardTypesAsync(GetCardTypesRequest request) {
            return base.Channel.GetCardTypesAsync(request);
        }
        
        /// <summary>
        /// Async form of GetCardTypes, with no filtering beyond sort and page.
        /// </summary>
        public System.Threading.Tasks.Task<GetCardTypesResponse> GetCardTypesAsync(int pageNumber, int pageSize, CardTypeSortedColumn sortedColumn, SortOrder sortOrder) {
            GetCardTypesRequest inValue = new GetCardTypesRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            return ((ILNetworkService)(this)).GetCardTypesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEmployeePositionResponse ILNetworkService.GetEmployeePosition(GetEmployeePositionRequest request) {
            // Forwards the position lookup unchanged to the channel.
            return base.Channel.GetEmployeePosition(request);
        }
        /// <summary>
        /// Fetches one position by id and returns the LEmployeePositionInfo from
        /// GetEmployeePositionResult, following the same request-then-unwrap steps as the other
        /// single-id lookups.
        /// </summary>
        public LEmployeePositionInfo GetEmployeePosition(string id)
        {
            GetEmployeePositionRequest inValue = new GetEmployeePositionRequest();
            inValue.id = id;
            GetEmployeePositionResponse retVal = ((ILNetworkService)(this)).GetEmployeePosition(inValue);
            return retVal.GetEmployeePositionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEmployeePositionResponse> ILNetworkService.GetEmployeePositionAsync(GetEmployeePositionRequest request) {
            return base.Channel.GetEmployeePositionAsync(request);
        }
        
        /// <summary>
        /// Async counterpart with the same id field.
        /// </summary>
        public System.Threading.Tasks.Task<GetEmployeePositionResponse> GetEmployeePositionAsync(string id) {
            GetEmployeePositionRequest inValue = new GetEmployeePositionRequest();
            inValue.id = id;
            return ((ILNetworkService)(this)).GetEmployeePositionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEmployeePositionsResponse ILNetworkService.GetEmployeePositions(GetEmployeePositionsRequest request) {
            return base.Channel.GetEmployeePositions(request);
        }
        
        /// <summary>
        /// Pages through employee positions sorted by an EmployeePositionSortedColumn and returns
        /// LEmployeePositionsData.
        /// </summary>
        public LEmployeePositionsData GetEmployeePositions(int pageNumber, int pageSize, EmployeePositionSortedColumn sortedColumn, SortOrder sortOrder) {
            GetEmployeePositionsRequest inValue = new GetEmployeePositionsRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            GetEmployeePositionsResponse retVal = ((ILNetworkService)(this)).GetEmployeePositions(inValue);
            return retVal.GetEmployeePositionsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEmployeePositionsResponse> ILNetworkService.GetEmployeePositionsAsync(GetEmployeePositionsRequest request) {
            return base.Channel.GetEmployeePositionsAsync(request);
        }
        
        /// <summary>
        /// Builds the same four-field request as GetEmployeePositions and returns the Task
        /// unawaited.
        /// </summary>
        public System.Threading.Tasks.Task<GetEmployeePositionsResponse> GetEmployeePositionsAsync(int pageNumber, int pageSize, EmployeePositionSortedColumn sortedColumn, SortOrder sortOrder) {
            GetEmployeePositionsRequest inValue = new GetEmployeePositionsRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            return ((ILNetworkService)(this)).GetEmployeePositionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEmployeePositionsForIncidentResponse ILNetworkService.GetEmployeePositionsForIncident(GetEmployeePositionsForIncidentRequest request) {
            return base.Channel.GetEmployeePositionsForIncident(request);
        }
        
        /// <summary>
        /// Takes the same arguments and returns the same LEmployeePositionsData as
        /// GetEmployeePositions. The two differ only in their request and response types, and so in
        /// which service operation handles the call. Callers must pick the method by that
        /// operation, because the signatures alone do not distinguish them.
        /// </summary>
        public LEmployeePositionsData GetEmployeePositionsForIncident(int pageNumber, int pageSize, EmployeePositionSortedColumn sortedColumn, SortOrder sortOrder) {
            GetEmployeePositionsForIncidentRequest inValue = new GetEmployeePositionsForIncidentRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            GetEmployeePositionsForIncidentResponse retVal = ((ILNetworkService)(this)).GetEmployeePositionsForIncident(inValue);
            return retVal.GetEmployeePositionsForIncidentResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEmployeePositionsForIncidentResponse> ILNetworkService.GetEmployeePositionsForIncidentAsync(GetEmployeePositionsForIncidentRequest request) {
            return base.Channel.GetEmployeePositionsForIncidentAsync(request);
        }
        
        /// <summary>
        /// Async counterpart of GetEmployeePositionsForIncident with the same four fields.
        /// </summary>
        public System.Threading.Tasks.Task<GetEmployeePositionsForIncidentResponse> GetEmployeePositionsForIncidentAsync(int pageNumber, int pageSize, EmployeePositionSortedColumn sortedColumn, SortOrder sortOrder) {
            GetEmployeePositionsForIncidentRequest inValue = new GetEmployeePositionsForIncidentRequest();
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            return ((ILNetworkService)(this)).GetEmployeePositionsForIncidentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAcsEmployeeGroupsFullResponse ILNetworkService.GetAcsEmployeeGroupsFull(GetAcsEmployeeGroupsFullRequest request) {
            // Forwards the group request unchanged to the channel.
            return base.Channel.GetAcsEmployeeGroupsFull(request);
        }
        
        /// <summary>
        /// Returns every group in one AcsEmployeeGroup array, with no paging. includeRemoved is the
        /// only request field, and its effect is decided by the service.
        /// </summary>
        public AcsEmployeeGroup[] GetAcsEmployeeGroupsFull(bool includeRemoved) {
            GetAcsEmployeeGroupsFullRequest inValue = new GetAcsEmployeeGroupsFullRequest();
            inValue.includeRemoved = includeRemoved;
            GetAcsEmployeeGroupsFullResponse retVal = ((ILNetworkService)(this)).GetAcsEmployeeGroupsFull(inValue);
            return retVal.GetAcsEmployeeGroupsFullResult;
        }
    }
}
