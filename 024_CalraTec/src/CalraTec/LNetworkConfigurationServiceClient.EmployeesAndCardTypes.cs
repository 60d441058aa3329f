/*
 * Client-side WCF proxy operations for the network configuration service, covering organization
 * chains, card types, Mifare profiles, UID keys, ACS employee groups, employees, faces, locking
 * and schedules. Most operations come as a set of members. An explicit
 * ILNetworkConfigurationService member hands a ready request message to the channel. Public sync
 * and async overloads take plain arguments, pack them into that request and call back through an
 * interface cast. Sync overloads either return one result field from the response or discard it,
 * while async overloads return the whole response task. The Remove operations skip the message
 * wrapper, and no argument is checked anywhere before sending.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ServiceModel;
using System.Threading.Tasks;

namespace CalraTec
{
    public partial class LNetworkConfigurationServiceClient : ClientBase<ILNetworkConfigurationService>, ILNetworkConfigurationService
    {
        /// <summary>
        /// Explicit interface member, callable only through an ILNetworkConfigurationService
        /// reference. It returns the channel's task unchanged, so completion and any fault come
        /// straight from the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<SetOrganization2EmployeeChainResponse> ILNetworkConfigurationService.SetOrganization2EmployeeChainAsync(SetOrganization2EmployeeChainRequest request)
        {
            return this.Channel.SetOrganization2EmployeeChainAsync(request);
        }
        
        /// <summary>
        /// Explicit members cannot be named on the class type, so the request is built here and
        /// then sent through the interface cast.
        /// </summary>
        public Task<SetOrganization2EmployeeChainResponse> SetOrganization2EmployeeChainAsync(string employeeId, Employee2OrganizationAssignment[] organizationAssignments)
        {
            SetOrganization2EmployeeChainRequest inValue = new SetOrganization2EmployeeChainRequest();
            inValue.employeeId = employeeId;
            inValue.organizationAssignments = organizationAssignments;
            // Returns the whole response task rather than an unwrapped value; callers await it and
            // read whatever the response carries.
            return ((ILNetworkConfigurationService)(this)).SetOrganization2EmployeeChainAsync(inValue);
        }
        
        /// <summary>
        /// Blocking call that returns once the channel delivers the reply. Nothing here catches
        /// exceptions, so channel or service faults reach the caller as thrown exceptions.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SetOrganization2VehicleChainResponse ILNetworkConfigurationService.SetOrganization2VehicleChain(SetOrganization2VehicleChainRequest request)
        {
            return base.Channel.SetOrganization2VehicleChain(request);
        }
        
        /// <summary>
        /// Void overload: the explicit member returns the response, but it is discarded here, so
        /// success shows only as the absence of an exception. The assignment array uses the same
        /// Employee2OrganizationAssignment type as the employee chain.
        /// </summary>
        public void SetOrganization2VehicleChain(string vehicleID, Employee2OrganizationAssignment[] organizationAssignments)
        {
            SetOrganization2VehicleChainRequest inValue = new SetOrganization2VehicleChainRequest();
            inValue.vehicleID = vehicleID;
            // The array reference is stored as given, with no copy and no null check, so a null or
            // empty array goes to the service as is.
            inValue.organizationAssignments = organizationAssignments;
            ((ILNetworkConfigurationService)(this)).SetOrganization2VehicleChain(inValue);
        }
        
        /// <summary>
        /// Async counterpart of the blocking member above; it passes the request through without
        /// touching it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<SetOrganization2VehicleChainResponse> ILNetworkConfigurationService.SetOrganization2VehicleChainAsync(SetOrganization2VehicleChainRequest request)
        {
            return this.Channel.SetOrganization2VehicleChainAsync(request);
        }
        
        /// <summary>
        /// Builds the same request as the sync overload but hands back the full
        /// SetOrganization2VehicleChainResponse task instead of discarding the reply.
        /// </summary>
        public Task<SetOrganization2VehicleChainResponse> SetOrganization2VehicleChainAsync(string vehicleID, Employee2OrganizationAssignment[] organizationAssignments)
        {
            SetOrganization2VehicleChainRequest inValue = new SetOrganization2VehicleChainRequest();
            inValue.vehicleID = vehicleID;
            inValue.organizationAssignments = organizationAssignments;
            return ((ILNetworkConfigurationService)(this)).SetOrganization2VehicleChainAsync(inValue);
        }
        
        /// <summary>
        /// Raw request-in, response-out form of AddCardType, used by the convenience overload below
        /// through the interface cast.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        AddCardTypeResponse ILNetworkConfigurationService.AddCardType(AddCardTypeRequest request)
        {
            return base.Channel.AddCardType(request);
        }
        
        /// <summary>
        /// Unlike the void operations, this overload surfaces a value: the CardTypeInfo taken from
        /// the response's AddCardTypeResult field.
        /// </summary>
        public CardTypeInfo AddCardType(string name, string description)
        {
            AddCardTypeRequest inValue = new AddCardTypeRequest();
            inValue.name = name;
            inValue.description = description;
            // For example, AddCardType("Staff", "Badge") sends name "Staff" and description
            // "Badge" and returns response.AddCardTypeResult; the rest of the response is dropped.
            return ((ILNetworkConfigurationService)(this)).AddCardType(inValue).AddCardTypeResult;
        }
        
        /// <summary>
        /// Passes the request to the channel's async operation and returns its task unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<AddCardTypeResponse> ILNetworkConfigurationService.AddCardTypeAsync(AddCardTypeRequest request)
        {
            return this.Channel.AddCardTypeAsync(request);
        }
        
        /// <summary>
        /// Yields the full AddCardTypeResponse rather than CardTypeInfo; await it and read
        /// AddCardTypeResult to get what the sync overload returns.
        /// </summary>
        public Task<AddCardTypeResponse> AddCardTypeAsync(string name, string description)
        {
            AddCardTypeRequest inValue = new AddCardTypeRequest();
            inValue.name = name;
            inValue.description = description;
            return ((ILNetworkConfigurationService)(this)).AddCardTypeAsync(inValue);
        }
        
        /// <summary>
        /// Blocking forwarder for SaveCardType; its response is only consumed by callers holding
        /// the interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveCardTypeResponse ILNetworkConfigurationService.SaveCardType(SaveCardTypeRequest request)
        {
            return base.Channel.SaveCardType(request);
        }
        
        /// <summary>
        /// Sends id, name and description in one request, the same fields as AddCardType plus id.
        /// The response is discarded, so nothing comes back to confirm the save.
        /// </summary>
        public void SaveCardType(string id, string name, string description)
        {
            SaveCardTypeRequest inValue = new SaveCardTypeRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.description = description;
            ((ILNetworkConfigurationService)(this)).SaveCardType(inValue);
        }
        
        /// <summary>
        /// Async forwarder; the channel's task is the only result.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<SaveCardTypeResponse> ILNetworkConfigurationService.SaveCardTypeAsync(SaveCardTypeRequest request)
        {
            return this.Channel.SaveCardTypeAsync(request);
        }
        
        /// <summary>
        /// Same request as the sync overload, but the caller receives the SaveCardTypeResponse
        /// task.
        /// </summary>
        public Task<SaveCardTypeResponse> SaveCardTypeAsync(string id, string name, string description)
        {
            SaveCardTypeRequest inValue = new SaveCardTypeRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.description = description;
            return ((ILNetworkConfigurationService)(this)).SaveCardTypeAsync(inValue);
        }
        
        /// <summary>
        /// No request wrapper: id and force go to the channel as separate arguments. What force
        /// changes is decided by the service, and with a void result only an exception signals
        /// failure.
        /// </summary>
        public void RemoveCardType(string id, bool force)
        {
            base.Channel.RemoveCardType(id, force);
        }
        
        /// <summary>
        /// The returned Task carries no value, so awaiting it only surfaces completion or a fault.
        /// </summary>
        public Task RemoveCardTypeAsync(string id, bool force)
        {
            return this.Channel.RemoveCardTypeAsync(id, force);
        }
        
        /// <summary>
        /// Forwards the wrapped Mifare profile request to the channel and returns its response.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        AddMifareProfileResponse ILNetworkConfigurationService.AddMifareProfile(AddMifareProfileRequest request)
        {
            return base.Channel.AddMifareProfile(request);
        }
        
        /// <summary>
        /// Sends the profile data and its tag ID array together, then returns the MifareProfileInfo
        /// from AddMifareProfileResult.
        /// </summary>
        public MifareProfileInfo AddMifareProfile(MifareProfileSaveData data, string[] tagIDs)
        {
            AddMifareProfileRequest inValue = new AddMifareProfileRequest();
            inValue.data = data;
            inValue.tagIDs = tagIDs;
            return ((ILNetworkConfigurationService)(this)).AddMifareProfile(inValue).AddMifareProfileResult;
        }
        
        /// <summary>
        /// Async forwarder returning the channel's task for the add request.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<AddMifareProfileResponse> ILNetworkConfigurationService.AddMifareProfileAsync(AddMifareProfileRequest request)
        {
            return this.Channel.AddMifareProfileAsync(request);
        }
        
        /// <summary>
        /// Returns the whole AddMifareProfileResponse task; read AddMifareProfileResult after
        /// awaiting to get the created profile info.
        /// </summary>
        public Task<AddMifareProfileResponse> AddMifareProfileAsync(MifareProfileSaveData data, string[] tagIDs)
        {
            AddMifareProfileRequest inValue = new AddMifareProfileRequest();
            inValue.data = data;
            inValue.tagIDs = tagIDs;
            return ((ILNetworkConfigurationService)(this)).AddMifareProfileAsync(inValue);
        }
        
        /// <summary>
        /// Passes id straight to the channel with no request object, like the other Remove
        /// operations.
        /// </summary>
        public void RemoveMifareProfile(string id)
        {
            base.Channel.RemoveMifareProfile(id);
        }
        
        /// <summary>
        /// Valueless task straight from the channel; awaiting it rethrows any fault.
        /// </summary>
        public Task RemoveMifareProfileAsync(string id)
        {
            return this.Channel.RemoveMifareProfileAsync(id);
        }
        
        /// <summary>
        /// Blocking forwarder for the full Mifare profile save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveMifareProfileResponse ILNetworkConfigurationService.SaveMifareProfile(SaveMifareProfileRequest request)
        {
            return base.Channel.SaveMifareProfile(request);
        }

        /// <summary>
        /// Among the sync Save overloads here, this is the only one that returns a value: the
        /// string array in SaveMifareProfileResult. It also sends a connectionId, which the add
        /// request does not carry, and it takes the full-save data type.
        /// </summary>
        public string[] SaveMifareProfile(string id, MifareProfileFullSaveData data, string connectionId, string[] tagIDs)
        {
            SaveMifareProfileRequest inValue = new SaveMifareProfileRequest();
            inValue.id = id;
            inValue.data = data;
            inValue.connectionId = connectionId;
            inValue.tagIDs = tagIDs;
            return ((ILNetworkConfigurationService)(this)).SaveMifareProfile(inValue).SaveMifareProfileResult;
        }
        
        /// <summary>
        /// Async forwarder; the request goes to the channel untouched.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<SaveMifareProfileResponse> ILNetworkConfigurationService.SaveMifareProfileAsync(SaveMifareProfileRequest request)
        {
            return this.Channel.SaveMifareProfileAsync(request);
        }
        
        /// <summary>
        /// Same four fields as the sync overload; the string array must be read from
        /// SaveMifareProfileResult once the task completes.
        /// </summary>
        public Task<SaveMifareProfileResponse> SaveMifareProfileAsync(string id, MifareProfileFullSaveData data, string connectionId, string[] tagIDs)
        {
            SaveMifareProfileRequest inValue = new SaveMifareProfileRequest();
            inValue.id = id;
            inValue.data = data;
            inValue.connectionId = connectionId;
            inValue.tagIDs = tagIDs;
            return ((ILNetworkConfigurationService)(this)).SaveMifareProfileAsync(inValue);
        }
        
        /// <summary>
        /// Blocking forwarder for the UID key update.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SetUidsKeysResponse ILNetworkConfigurationService.SetUidsKeys(SetUidsKeysRequest request)
        {
            return base.Channel.SetUidsKeys(request);
        }
        
        /// <summary>
        /// The whole UidKeyInfo array goes in one request. Nothing here filters, splits or checks
        /// it, so an empty or null array is sent as it stands.
        /// </summary>
        public void SetUidsKeys(UidKeyInfo[] data)
        {
            SetUidsKeysRequest inValue = new SetUidsKeysRequest();
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SetUidsKeys(inValue);
        }
        
        /// <summary>
        /// Async forwarder for SetUidsKeys.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<SetUidsKeysResponse> ILNetworkConfigurationService.SetUidsKeysAsync(SetUidsKeysRequest request)
        {
            return this.Channel.SetUidsKeysAsync(request);
        }
        
        /// <summary>
        /// Returns the response task instead of discarding the reply as the void overload does.
        /// </summary>
        public Task<SetUidsKeysResponse> SetUidsKeysAsync(UidKeyInfo[] data)
        {
            SetUidsKeysRequest inValue = new SetUidsKeysRequest();
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SetUidsKeysAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the group creation request to the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        AddAcsEmployeeGroupResponse ILNetworkConfigurationService.AddAcsEmployeeGroup(AddAcsEmployeeGroupRequest request)
        {
            return base.Channel.AddAcsEmployeeGroup(request);
        }
        
        /// <summary>
        /// Packs six fields, including parentId and a bool isGuestGroup, into one request and
        /// returns the created AcsEmployeeGroup from AddAcsEmployeeGroupResult.
        /// </summary>
        public AcsEmployeeGroup AddAcsEmployeeGroup(string parentId, string name, string comment, string[] tagIDs, bool isGuestGroup, string groupCode)
        {
            AddAcsEmployeeGroupRequest inValue = new AddAcsEmployeeGroupRequest();
            inValue.parentId = parentId;
            inValue.name = name;
            inValue.comment = comment;
            inValue.tagIDs = tagIDs;
            inValue.isGuestGroup = isGuestGroup;
            inValue.groupCode = groupCode;
            return ((ILNetworkConfigurationService)(this)).AddAcsEmployeeGroup(inValue).AddAcsEmployeeGroupResult;
        }
        
        /// <summary>
        /// Async forwarder for group creation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<AddAcsEmployeeGroupResponse> ILNetworkConfigurationService.AddAcsEmployeeGroupAsync(AddAcsEmployeeGroupRequest request)
        {
            return this.Channel.AddAcsEmployeeGroupAsync(request);
        }
        
        /// <summary>
        /// Same six fields as the sync overload; the AcsEmployeeGroup sits in
        /// AddAcsEmployeeGroupResult of the awaited response.
        /// </summary>
        public Task<AddAcsEmployeeGroupResponse> AddAcsEmployeeGroupAsync(string parentId, string name, string comment, string[] tagIDs, bool isGuestGroup, string groupCode)
        {
            AddAcsEmployeeGroupRequest inValue = new AddAcsEmployeeGroupRequest();
            inValue.parentId = parentId;
            inValue.name = name;
            inValue.comment = comment;
            inValue.tagIDs = tagIDs;
            inValue.isGuestGroup = isGuestGroup;
            inValue.groupCode = groupCode;
            return ((ILNetworkConfigurationService)(this)).AddAcsEmployeeGroupAsync(inValue);
        }
        
        /// <summary>
        /// Blocking forwarder for saving a group.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveAcsEmployeeGroupResponse ILNetworkConfigurationService.SaveAcsEmployeeGroup(SaveAcsEmployeeGroupRequest request)
        {
            return base.Channel.SaveAcsEmployeeGroup(request);
        }
        
        /// <summary>
        /// Carries the same fields as AddAcsEmployeeGroup except that id takes the place of
        /// parentId, so this request sends no parent value. The response is discarded.
        /// </summary>
        public void SaveAcsEmployeeGroup(string id, string name, string comment, string[] tagIDs, bool isGuestGroup, string groupCode)
        {
            SaveAcsEmployeeGroupRequest inValue = new SaveAcsEmployeeGroupRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.comment = comment;
            inValue.tagIDs = tagIDs;
            inValue.isGuestGroup = isGuestGroup;
            inValue.groupCode = groupCode;
            ((ILNetworkConfigurationService)(this)).SaveAcsEmployeeGroup(inValue);
        }
        
        /// <summary>
        /// Async forwarder for the group save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<SaveAcsEmployeeGroupResponse> ILNetworkConfigurationService.SaveAcsEmployeeGroupAsync(SaveAcsEmployeeGroupRequest request)
        {
            return this.Channel.SaveAcsEmployeeGroupAsync(request);
        }
        
        /// <summary>
        /// Builds the same request as the sync overload and returns the
        /// SaveAcsEmployeeGroupResponse task.
        /// </summary>
        public Task<SaveAcsEmployeeGroupResponse> SaveAcsEmployeeGroupAsync(string id, string name, string comment, string[] tagIDs, bool isGuestGroup, string groupCode)
        {
            SaveAcsEmployeeGroupRequest inValue = new SaveAcsEmployeeGroupRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.comment = comment;
            inValue.tagIDs = tagIDs;
            inValue.isGuestGroup = isGuestGroup;
            inValue.groupCode = groupCode;
            return ((ILNetworkConfigurationService)(this)).SaveAcsEmployeeGroupAsync(inValue);
        }
        
        /// <summary>
        /// Forwarder for the group-type variant of group creation, a separate service operation
        /// with its own request and response types.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        AddAcsEmployeeGroupWithGroupTypeResponse ILNetworkConfigurationService.AddAcsEmployeeGroupWithGroupType(AddAcsEmployeeGroupWithGroupTypeRequest request)
        {
            return base.Channel.AddAcsEmployeeGroupWithGroupType(request);
        }
        
        /// <summary>
        /// Mirrors AddAcsEmployeeGroup field for field, except that isGuestGroup holds an
        /// EmployeeGroupType value instead of a bool. It returns the AcsEmployeeGroup from
        /// AddAcsEmployeeGroupWithGroupTypeResult.
        /// </summary>
        public AcsEmployeeGroup AddAcsEmployeeGroupWithGroupType(string parentId, string name, string comment, string[] tagIDs, EmployeeGroupType isGuestGroup, string groupCode)
        {
            AddAcsEmployeeGroupWithGroupTypeRequest inValue = new AddAcsEmployeeGroupWithGroupTypeRequest();
            inValue.parentId = parentId;
            inValue.name = name;
            inValue.comment = comment;
            inValue.tagIDs = tagIDs;
            inValue.isGuestGroup = isGuestGroup;
            inValue.groupCode = groupCode;
            return ((ILNetworkConfigurationService)(this)).AddAcsEmployeeGroupWithGroupType(inValue).AddAcsEmployeeGroupWithGroupTypeResult;
        }
        
        /// <summary>
        /// Async forwarder for the group-type creation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<AddAcsEmployeeGroupWithGroupTypeResponse> ILNetworkConfigurationService.AddAcsEmployeeGroupWithGroupTypeAsync(AddAcsEmployeeGroupWithGroupTypeRequest request)
        {
            return this.Channel.AddAcsEmployeeGroupWithGroupTypeAsync(request);
        }
        
        /// <summary>
        /// The EmployeeGroupType value goes into the isGuestGroup field unchanged; the result stays
        /// inside the returned response.
        /// </summary>
        public Task<AddAcsEmployeeGroupWithGroupTypeResponse> AddAcsEmployeeGroupWithGroupTypeAsync(string parentId, string name, string comment, string[] tagIDs, EmployeeGroupType isGuestGroup, string groupCode)
        {
            AddAcsEmployeeGroupWithGroupTypeRequest inValue = new AddAcsEmployeeGroupWithGroupTypeRequest();
            inValue.parentId = parentId;
            inValue.name = name;
            inValue.comment = comment;
            inValue.tagIDs = tagIDs;
            inValue.isGuestGroup = isGuestGroup;
            inValue.groupCode = groupCode;
            return ((ILNetworkConfigurationService)(this)).AddAcsEmployeeGroupWithGroupTypeAsync(inValue);
        }
        
        /// <summary>
        /// Blocking forwarder for the group-type save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveAcsEmployeeGroupWithGroupTypeResponse ILNetworkConfigurationService.SaveAcsEmployeeGroupWithGroupType(SaveAcsEmployeeGroupWithGroupTypeRequest request)
        {
            return base.Channel.SaveAcsEmployeeGroupWithGroupType(request);
        }
        
        /// <summary>
        /// Same id-based field set as SaveAcsEmployeeGroup, with isGuestGroup typed
        /// EmployeeGroupType; the reply is discarded.
        /// </summary>
        public void SaveAcsEmployeeGroupWithGroupType(string id, string name, string comment, string[] tagIDs, EmployeeGroupType isGuestGroup, string groupCode)
        {
            SaveAcsEmployeeGroupWithGroupTypeRequest inValue = new SaveAcsEmployeeGroupWithGroupTypeRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.comment = comment;
            inValue.tagIDs = tagIDs;
            inValue.isGuestGroup = isGuestGroup;
            inValue.groupCode = groupCode;
            ((ILNetworkConfigurationService)(this)).SaveAcsEmployeeGroupWithGroupType(inValue);
        }
        
        /// <summary>
        /// Async forwarder for the group-type save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<SaveAcsEmployeeGroupWithGroupTypeResponse> ILNetworkConfigurationService.SaveAcsEmployeeGroupWithGroupTypeAsync(SaveAcsEmployeeGroupWithGroupTypeRequest request)
        {
            return this.Channel.SaveAcsEmployeeGroupWithGroupTypeAsync(request);
        }
        
        /// <summary>
        /// Returns the full response task for the group-type save.
        /// </summary>
        public Task<SaveAcsEmployeeGroupWithGroupTypeResponse> SaveAcsEmployeeGroupWithGroupTypeAsync(string id, string name, string comment, string[] tagIDs, EmployeeGroupType isGuestGroup, string groupCode)
        {
            SaveAcsEmployeeGroupWithGroupTypeRequest inValue = new SaveAcsEmployeeGroupWithGroupTypeRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.comment = comment;
            inValue.tagIDs = tagIDs;
            inValue.isGuestGroup = isGuestGroup;
            inValue.groupCode = groupCode;
            return ((ILNetworkConfigurationService)(this)).SaveAcsEmployeeGroupWithGroupTypeAsync(inValue);
        }
        
        /// <summary>
        /// Sends the bare id with no request wrapper and returns nothing.
        /// </summary>
        public void RemoveAcsEmployeeGroup(string id)
        {
            base.Channel.RemoveAcsEmployeeGroup(id);
        }
        
        /// <summary>
        /// Awaiting the task only reports completion or a fault of the removal.
        /// </summary>
        public Task RemoveAcsEmployeeGroupAsync(string id)
        {
            return this.Channel.RemoveAcsEmployeeGroupAsync(id);
        }
        
        /// <summary>
        /// Forwards the employee creation request to the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        AddAcsEmployeeResponse ILNetworkConfigurationService.AddAcsEmployee(AddAcsEmployeeRequest request)
        {
            return base.Channel.AddAcsEmployee(request);
        }
        
        /// <summary>
        /// Sends the target group ID with the save data and returns the AcsEmployeeSlim from
        /// AddAcsEmployeeResult.
        /// </summary>
        public AcsEmployeeSlim AddAcsEmployee(string employeeGroupID, AcsEmployeeSaveData data)
        {
            AddAcsEmployeeRequest inValue = new AddAcsEmployeeRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).AddAcsEmployee(inValue).AddAcsEmployeeResult;
        }
        
        /// <summary>
        /// Async forwarder for employee creation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<AddAcsEmployeeResponse> ILNetworkConfigurationService.AddAcsEmployeeAsync(AddAcsEmployeeRequest request)
        {
            return this.Channel.AddAcsEmployeeAsync(request);
        }
        
        /// <summary>
        /// The AcsEmployeeSlim sits in AddAcsEmployeeResult of the awaited response.
        /// </summary>
        public Task<AddAcsEmployeeResponse> AddAcsEmployeeAsync(string employeeGroupID, AcsEmployeeSaveData data)
        {
            AddAcsEmployeeRequest inValue = new AddAcsEmployeeRequest();
            inValue.employeeGroupID = employeeGroupID;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).AddAcsEmployeeAsync(inValue);
        }
        
        /// <summary>
        /// Blocking forwarder for the batch move.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        MoveEmployeesToGroupResponse ILNetworkConfigurationService.MoveEmployeesToGroup(MoveEmployeesToGroupRequest request)
        {
            return base.Channel.MoveEmployeesToGroup(request);
        }
        
        /// <summary>
        /// Moves all listed employees in one request: the whole employeesIDs array goes with a
        /// single groupId, not one call per employee. An empty array is sent as is.
        /// </summary>
        public void MoveEmployeesToGroup(string groupId, string[] employeesIDs)
        {
            MoveEmployeesToGroupRequest inValue = new MoveEmployeesToGroupRequest();
            inValue.groupId = groupId;
            inValue.employeesIDs = employeesIDs;
            ((ILNetworkConfigurationService)(this)).MoveEmployeesToGroup(inValue);
        }
        
        /// <summary>
        /// Async forwarder for the batch move.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<MoveEmployeesToGroupResponse> ILNetworkConfigurationService.MoveEmployeesToGroupAsync(MoveEmployeesToGroupRequest request)
        {
            return this.Channel.MoveEmployeesToGroupAsync(request);
        }
        
        /// <summary>
        /// Same single-request batch as the sync overload; only the response task comes back.
        /// </summary>
        public Task<MoveEmployeesToGroupResponse> MoveEmployeesToGroupAsync(string groupId, string[] employeesIDs)
        {
            MoveEmployeesToGroupRequest inValue = new MoveEmployeesToGroupRequest();
            inValue.groupId = groupId;
            inValue.employeesIDs = employeesIDs;
            return ((ILNetworkConfigurationService)(this)).MoveEmployeesToGroupAsync(inValue);
        }
        
        /// <summary>
        /// Forwarder for the paged employee query.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GetFilteredEmployeesResponse ILNetworkConfigurationService.GetFilteredEmployees(GetFilteredEmployeesRequest request)
        {
            return base.Channel.GetFilteredEmployees(request);
        }
        
        /// <summary>
        /// All five query values pass through unchecked, so the service decides how empty search
        /// text or zero, negative or out-of-range page values behave. For example, pageNumber 2
        /// with pageSize 50 is sent exactly as 2 and 50. The EmployeesData comes from
        /// GetFilteredEmployeesResult.
        /// </summary>
        public EmployeesData GetFilteredEmployees(string searchString, int pageNumber, int pageSize, EmployeesSortedColumn sortedColumn, SortOrder sortOrder)
        {
            GetFilteredEmployeesRequest inValue = new GetFilteredEmployeesRequest();
            inValue.searchString = searchString;
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            return ((ILNetworkConfigurationService)(this)).GetFilteredEmployees(inValue).GetFilteredEmployeesResult;
        }
        
        /// <summary>
        /// Async forwarder for the employee query.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<GetFilteredEmployeesResponse> ILNetworkConfigurationService.GetFilteredEmployeesAsync(GetFilteredEmployeesRequest request)
        {
            return this.Channel.GetFilteredEmployeesAsync(request);
        }
        
        /// <summary>
        /// Builds the same query as the sync overload; the EmployeesData must be read from the
        /// awaited response.
        /// </summary>
        public Task<GetFilteredEmployeesResponse> GetFilteredEmployeesAsync(string searchString, int pageNumber, int pageSize, EmployeesSortedColumn sortedColumn, SortOrder sortOrder)
        {
            GetFilteredEmployeesRequest inValue = new GetFilteredEmployeesRequest();
            inValue.searchString = searchString;
            inValue.pageNumber = pageNumber;
            inValue.pageSize = pageSize;
            inValue.sortedColumn = sortedColumn;
            inValue.sortOrder = sortOrder;
            return ((ILNetworkConfigurationService)(this)).GetFilteredEmployeesAsync(inValue);
        }
        
        /// <summary>
        /// Blocking forwarder for the employee save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveAcsEmployeeResponse ILNetworkConfigurationService.SaveAcsEmployee(SaveAcsEmployeeRequest request)
        {
            return base.Channel.SaveAcsEmployee(request);
        }
        
        /// <summary>
        /// Sends id and data in one request and discards the reply, so the saved state is not
        /// returned.
        /// </summary>
        public void SaveAcsEmployee(string id, AcsEmployeeSaveData data)
        {
            SaveAcsEmployeeRequest inValue = new SaveAcsEmployeeRequest();
            inValue.id = id;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SaveAcsEmployee(inValue);
        }
        
        /// <summary>
        /// Async forwarder for the employee save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<SaveAcsEmployeeResponse> ILNetworkConfigurationService.SaveAcsEmployeeAsync(SaveAcsEmployeeRequest request)
        {
            return this.Channel.SaveAcsEmployeeAsync(request);
        }
        
        /// <summary>
        /// Returns the SaveAcsEmployeeResponse task for the same request.
        /// </summary>
        public Task<SaveAcsEmployeeResponse> SaveAcsEmployeeAsync(string id, AcsEmployeeSaveData data)
        {
            SaveAcsEmployeeRequest inValue = new SaveAcsEmployeeRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveAcsEmployeeAsync(inValue);
        }
        
        /// <summary>
        /// Forwarder for the documents save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveAcsEmployeesDocumentsResponse ILNetworkConfigurationService.SaveAcsEmployeesDocuments(SaveAcsEmployeesDocumentsRequest request)
        {
            return base.Channel.SaveAcsEmployeesDocuments(request);
        }
        
        /// <summary>
        /// The partOfCreateOperation flag is passed through untouched; how it changes handling is
        /// up to the service. The response is discarded.
        /// </summary>
        public void SaveAcsEmployeesDocuments(string id, AcsEmployeeDocumentsSaveData data, bool partOfCreateOperation)
        {
            SaveAcsEmployeesDocumentsRequest inValue = new SaveAcsEmployeesDocumentsRequest();
            inValue.id = id;
            inValue.data = data;
            inValue.partOfCreateOperation = partOfCreateOperation;
            ((ILNetworkConfigurationService)(this)).SaveAcsEmployeesDocuments(inValue);
        }
        
        /// <summary>
        /// Async forwarder for the documents save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<SaveAcsEmployeesDocumentsResponse> ILNetworkConfigurationService.SaveAcsEmployeesDocumentsAsync(SaveAcsEmployeesDocumentsRequest request)
        {
            return this.Channel.SaveAcsEmployeesDocumentsAsync(request);
        }
        
        /// <summary>
        /// Same three fields as the sync overload, with the response task returned.
        /// </summary>
        public Task<SaveAcsEmployeesDocumentsResponse> SaveAcsEmployeesDocumentsAsync(string id, AcsEmployeeDocumentsSaveData data, bool partOfCreateOperation)
        {
            SaveAcsEmployeesDocumentsRequest inValue = new SaveAcsEmployeesDocumentsRequest();
            inValue.id = id;
            inValue.data = data;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((ILNetworkConfigurationService)(this)).SaveAcsEmployeesDocumentsAsync(inValue);
        }
        
        /// <summary>
        /// Blocking forwarder for face data.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SetEmployeeFacesResponse ILNetworkConfigurationService.SetEmployeeFaces(SetEmployeeFacesRequest request)
        {
            return base.Channel.SetEmployeeFaces(request);
        }
        
        /// <summary>
        /// All face vector entries for one employee go in a single request; this layer adds, merges
        /// or removes nothing.
        /// </summary>
        public void SetEmployeeFaces(string employeeId, AcsEmployeeFaceVectorSaveData[] data)
        {
            SetEmployeeFacesRequest inValue = new SetEmployeeFacesRequest();
            inValue.employeeId = employeeId;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SetEmployeeFaces(inValue);
        }
        
        /// <summary>
        /// Async forwarder for face data.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<SetEmployeeFacesResponse> ILNetworkConfigurationService.SetEmployeeFacesAsync(SetEmployeeFacesRequest request)
        {
            return this.Channel.SetEmployeeFacesAsync(request);
        }
        
        public Task<SetEmployeeFacesResponse> SetEmployeeFacesAsync(string employeeId, AcsEmployeeFaceVectorSaveData[] data)
        {
            // Same request shape as the sync overload.
            SetEmployeeFacesRequest inValue = new SetEmployeeFacesRequest();
            inValue.employeeId = employeeId;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SetEmployeeFacesAsync(inValue);
        }
        
        /// <summary>
        /// Blocking forwarder for the lock request.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        LockAcsEmployeeResponse ILNetworkConfigurationService.LockAcsEmployee(LockAcsEmployeeRequest request)
        {
            return base.Channel.LockAcsEmployee(request);
        }

        /// <summary>
        /// One isLocked value applies to every id in the array within a single request. Locking
        /// some employees and unlocking others therefore takes two calls.
        /// </summary>
        public void LockAcsEmployee(string[] ids, bool isLocked)
        {
            LockAcsEmployeeRequest inValue = new LockAcsEmployeeRequest();
            inValue.ids = ids;
            inValue.isLocked = isLocked;
            ((ILNetworkConfigurationService)(this)).LockAcsEmployee(inValue);
        }

        /// <summary>
        /// Async forwarder for the lock request.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<LockAcsEmployeeResponse> ILNetworkConfigurationService.LockAcsEmployeeAsync(LockAcsEmployeeRequest request)
        {
            return this.Channel.LockAcsEmployeeAsync(request);
        }
        
        /// <summary>
        /// Same batch with one flag; the returned task holds the LockAcsEmployeeResponse.
        /// </summary>
        public Task<LockAcsEmployeeResponse> LockAcsEmployeeAsync(string[] ids, bool isLocked)
        {
            LockAcsEmployeeRequest inValue = new LockAcsEmployeeRequest();
            inValue.ids = ids;
            inValue.isLocked = isLocked;
            return ((ILNetworkConfigurationService)(this)).LockAcsEmployeeAsync(inValue);
        }
        
        /// <summary>
        /// Bare id goes straight to the channel; only an exception reports failure.
        /// </summary>
        public void RemoveAcsEmployee(string id)
        {
            base.Channel.RemoveAcsEmployee(id);
        }
        
        /// <summary>
        /// Valueless task from the channel.
        /// </summary>
        public Task RemoveAcsEmployeeAsync(string id)
        {
            return this.Channel.RemoveAcsEmployeeAsync(id);
        }
        
        /// <summary>
        /// Forwarder for schedule creation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        AddEmployeeScheduleResponse ILNetworkConfigurationService.AddEmployeeSchedule(AddEmployeeScheduleRequest request)
        {
            return base.Channel.AddEmployeeSchedule(request);
        }
        
        /// <summary>
        /// Sends the employee ID, schedule data and partOfCreateOperation flag together, then
        /// returns the AcsEmployeeSchedule from AddEmployeeScheduleResult.
        /// </summary>
        public AcsEmployeeSchedule AddEmployeeSchedule(string employeeId, AcsEmployeeScheduleSaveData saveData, bool partOfCreateOperation)
        {
            AddEmployeeScheduleRequest inValue = new AddEmployeeScheduleRequest();
            inValue.employeeId = employeeId;
            inValue.saveData = saveData;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((ILNetworkConfigurationService)(this)).AddEmployeeSchedule(inValue).AddEmployeeScheduleResult;
        }
        
        /// <summary>
        /// Async forwarder for schedule creation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<AddEmployeeScheduleResponse> ILNetworkConfigurationService.AddEmployeeScheduleAsync(AddEmployeeScheduleRequest request)
        {
            return this.Channel.AddEmployeeScheduleAsync(request);
        }
        
        /// <summary>
        /// The created schedule is read from AddEmployeeScheduleResult after awaiting.
        /// </summary>
        public Task<AddEmployeeScheduleResponse> AddEmployeeScheduleAsync(string employeeId, AcsEmployeeScheduleSaveData saveData, bool partOfCreateOperation)
        {
            AddEmployeeScheduleRequest inValue = new AddEmployeeScheduleRequest();
            inValue.employeeId = employeeId;
            inValue.saveData = saveData;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((ILNetworkConfigurationService)(this)).AddEmployeeScheduleAsync(inValue);
        }
        
        /// <summary>
        /// Blocking forwarder for the schedule save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveEmployeeScheduleResponse ILNetworkConfigurationService.SaveEmployeeSchedule(SaveEmployeeScheduleRequest request)
        {
            return base.Channel.SaveEmployeeSchedule(request);
        }
        
        /// <summary>
        /// Sends id, data and the partOfCreateOperation flag, and returns nothing. The add
        /// counterpart returns the created AcsEmployeeSchedule.
        /// </summary>
        public void SaveEmployeeSchedule(string id, AcsEmployeeScheduleSaveData data, bool partOfCreateOperation)
        {
            SaveEmployeeScheduleRequest inValue = new SaveEmployeeScheduleRequest();
            inValue.id = id;
            inValue.data = data;
            inValue.partOfCreateOperation = partOfCreateOperation;
            ((ILNetworkConfigurationService)(this)).SaveEmployeeSchedule(inValue);
        }
        
        /// <summary>
        /// Async forwarder for the schedule save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<SaveEmployeeScheduleResponse> ILNetworkConfigurationService.SaveEmployeeScheduleAsync(SaveEmployeeScheduleRequest request)
        {
            return this.Channel.SaveEmployeeScheduleAsync(request);
        }
        
        /// <summary>
        /// Same three fields as the sync overload; callers get the SaveEmployeeScheduleResponse
        /// task.
        /// </summary>
        public Task<SaveEmployeeScheduleResponse> SaveEmployeeScheduleAsync(string id, AcsEmployeeScheduleSaveData data, bool partOfCreateOperation)
        {
            SaveEmployeeScheduleRequest inValue = new SaveEmployeeScheduleRequest();
            inValue.id = id;
            inValue.data = data;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((ILNetworkConfigurationService)(this)).SaveEmployeeScheduleAsync(inValue);
        }
    }
}
