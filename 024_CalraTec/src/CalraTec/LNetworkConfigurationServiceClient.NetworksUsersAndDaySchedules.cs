/*
 * Exposes the operations of the ILNetworkConfigurationService contract through a ClientBase proxy,
 * covering networks, servers, drivers, resource properties, users, user groups, claims and day
 * schedules. Every call reaches the service through base.Channel, the proxy that ClientBase builds
 * for the contract. Message-style operations come in pairs: an explicit interface member forwards
 * a request object to the channel, and a public overload with plain parameters fills that request,
 * calls the explicit member through a cast of this, and in the synchronous form returns the
 * response's single result field. Some operations, such as RemoveNetwork, pass their arguments
 * straight to the channel without a request object. Apart from what ClientBase holds, no state is
 * kept, and since nothing here catches exceptions, channel and service errors reach the caller
 * unchanged.
 */
namespace CalraTec {
    
    
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<ILNetworkConfigurationService>, ILNetworkConfigurationService {
        
        /// <summary>
        /// Takes a VariableInfo directly, wraps it in a SetVariableRequest and hands back the
        /// response Task unchanged, so awaiting it yields a SetVariableResponse rather than an
        /// unwrapped value.
        /// </summary>
        public System.Threading.Tasks.Task<SetVariableResponse> SetVariableAsync(VariableInfo data) {
            // A new request object is built on each call, so concurrent calls never share one
            // instance.
            SetVariableRequest inValue = new SetVariableRequest();
            inValue.data = data;
            // The cast to the contract type makes the call bind to the interface member that
            // accepts a SetVariableRequest, not to this public overload that accepts VariableInfo.
            return ((ILNetworkConfigurationService)(this)).SetVariableAsync(inValue);
        }

        /// <summary>
        /// EditorBrowsableState.Advanced hides this request-object form from ordinary IntelliSense
        /// listings, which steers callers toward the plain-parameter overload below.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddNetworkResponse ILNetworkConfigurationService.AddNetwork(AddNetworkRequest request) {
            // Sends the request to the channel proxy unchanged. The call blocks until the service
            // replies or the channel throws, and no exception is caught here.
            return base.Channel.AddNetwork(request);
        }
        
        /// <summary>
        /// Returns only the AddNetworkResult string. For example, AddNetwork("N1", gw) builds a
        /// request with networkId "N1" and gatewayUrl gw, sends it through the explicit member
        /// above, and returns whatever string the reply carries in AddNetworkResult.
        /// </summary>
        public string AddNetwork(string networkId, string gatewayUrl) {
            AddNetworkRequest inValue = new AddNetworkRequest();
            inValue.networkId = networkId;
            inValue.gatewayUrl = gatewayUrl;
            // The cast is required because the explicit implementation is not visible on the class
            // type. Without it, this call would look only among the public AddNetwork overloads
            // and find none that takes an AddNetworkRequest.
            return ((ILNetworkConfigurationService)(this)).AddNetwork(inValue).AddNetworkResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddNetworkResponse> ILNetworkConfigurationService.AddNetworkAsync(AddNetworkRequest request) {
            // Returns the channel's Task without awaiting it, so no continuation runs on this
            // client.
            return base.Channel.AddNetworkAsync(request);
        }
        
        /// <summary>
        /// Unlike the synchronous form, this returns the whole response Task. Callers read
        /// AddNetworkResult themselves after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<AddNetworkResponse> AddNetworkAsync(string networkId, string gatewayUrl) {
            AddNetworkRequest inValue = new AddNetworkRequest();
            inValue.networkId = networkId;
            inValue.gatewayUrl = gatewayUrl;
            return ((ILNetworkConfigurationService)(this)).AddNetworkAsync(inValue);
        }
        
        /// <summary>
        /// No request wrapper is used here: networkId goes straight to the channel operation.
        /// Because the return type is void, success shows only as the absence of an exception.
        /// </summary>
        public void RemoveNetwork(string networkId) {
            base.Channel.RemoveNetwork(networkId);
        }
        
        /// <summary>
        /// Passes the channel's Task through unchanged, so a fault it carries is observed only when
        /// the caller awaits or inspects it.
        /// </summary>
        public System.Threading.Tasks.Task RemoveNetworkAsync(string networkId) {
            return base.Channel.RemoveNetworkAsync(networkId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddLocalServerResponse ILNetworkConfigurationService.AddLocalServer(AddLocalServerRequest request) {
            // Uses the same forwarding shape as AddNetwork. The request type carries only
            // serverType and url.
            return base.Channel.AddLocalServer(request);
        }
        
        /// <summary>
        /// Sends serverType and url with no network id, unlike AddServer further down, and returns
        /// AddLocalServerResult as a string.
        /// </summary>
        public string AddLocalServer(ServerType serverType, string url) {
            AddLocalServerRequest inValue = new AddLocalServerRequest();
            inValue.serverType = serverType;
            inValue.url = url;
            // As in the other synchronous wrappers, only the result field is returned to the
            // caller, and the rest of the response object is dropped.
            return ((ILNetworkConfigurationService)(this)).AddLocalServer(inValue).AddLocalServerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddLocalServerResponse> ILNetworkConfigurationService.AddLocalServerAsync(AddLocalServerRequest request) {
            return base.Channel.AddLocalServerAsync(request);
        }
        
        /// <summary>
        /// The async form returns Task&lt;AddLocalServerResponse&gt;. Reading AddLocalServerResult
        /// is left to the caller.
        /// </summary>
        public System.Threading.Tasks.Task<AddLocalServerResponse> AddLocalServerAsync(ServerType serverType, string url) {
            AddLocalServerRequest inValue = new AddLocalServerRequest();
            inValue.serverType = serverType;
            inValue.url = url;
            return ((ILNetworkConfigurationService)(this)).AddLocalServerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddServerResponse ILNetworkConfigurationService.AddServer(AddServerRequest request) {
            return base.Channel.AddServer(request);
        }
        
        /// <summary>
        /// The networkId travels in the same request object as serverType and url. This is the only
        /// field that distinguishes this request from the AddLocalServer request.
        /// </summary>
        public string AddServer(string networkId, ServerType serverType, string url) {
            AddServerRequest inValue = new AddServerRequest();
            inValue.networkId = networkId;
            inValue.serverType = serverType;
            inValue.url = url;
            // Returns the AddServerResult string from the response produced by the explicit member
            // above.
            return ((ILNetworkConfigurationService)(this)).AddServer(inValue).AddServerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddServerResponse> ILNetworkConfigurationService.AddServerAsync(AddServerRequest request) {
            return base.Channel.AddServerAsync(request);
        }
        
        /// <summary>
        /// Fills the three fields in the same order as the synchronous overload. Only the return
        /// handling differs, because the response Task is handed back unread.
        /// </summary>
        public System.Threading.Tasks.Task<AddServerResponse> AddServerAsync(string networkId, ServerType serverType, string url) {
            AddServerRequest inValue = new AddServerRequest();
            inValue.networkId = networkId;
            inValue.serverType = serverType;
            inValue.url = url;
            return ((ILNetworkConfigurationService)(this)).AddServerAsync(inValue);
        }
        
        /// <summary>
        /// Passes serverId directly to the channel, with no request object and no result.
        /// </summary>
        public void RemoveServer(string serverId) {
            base.Channel.RemoveServer(serverId);
        }
        
        /// <summary>
        /// Returns the channel's Task as is, without awaiting it.
        /// </summary>
        public System.Threading.Tasks.Task RemoveServerAsync(string serverId) {
            return base.Channel.RemoveServerAsync(serverId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddRootDriverPropsResponse ILNetworkConfigurationService.AddRootDriverProps(AddRootDriverPropsRequest request) {
            // Forwards the request unchanged. The properties array inside it is serialized by the
            // channel, not by this class.
            return base.Channel.AddRootDriverProps(request);
        }
        
        /// <summary>
        /// The request holds the same LPropertyValue[] instance the caller passed, because array
        /// assignment copies only the reference. A null or empty array is sent as given, since
        /// nothing here checks it.
        /// </summary>
        public string AddRootDriverProps(string serverId, string driverType, LPropertyValue[] properties) {
            AddRootDriverPropsRequest inValue = new AddRootDriverPropsRequest();
            inValue.serverId = serverId;
            inValue.driverType = driverType;
            inValue.properties = properties;
            // Returns AddRootDriverPropsResult as a string.
            return ((ILNetworkConfigurationService)(this)).AddRootDriverProps(inValue).AddRootDriverPropsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddRootDriverPropsResponse> ILNetworkConfigurationService.AddRootDriverPropsAsync(AddRootDriverPropsRequest request) {
            return base.Channel.AddRootDriverPropsAsync(request);
        }
        
        /// <summary>
        /// Builds the same three-field request as the synchronous form and returns the response
        /// Task without reading AddRootDriverPropsResult.
        /// </summary>
        public System.Threading.Tasks.Task<AddRootDriverPropsResponse> AddRootDriverPropsAsync(string serverId, string driverType, LPropertyValue[] properties) {
            AddRootDriverPropsRequest inValue = new AddRootDriverPropsRequest();
            inValue.serverId = serverId;
            inValue.driverType = driverType;
            inValue.properties = properties;
            return ((ILNetworkConfigurationService)(this)).AddRootDriverPropsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddDriverPropsResponse ILNetworkConfigurationService.AddDriverProps(AddDriverPropsRequest request) {
            // Same forwarding as the root-driver variant, with a different request type.
            return base.Channel.AddDriverProps(request);
        }
        
        /// <summary>
        /// Carries parentId and parentPropertyName where AddRootDriverProps carries serverId. The
        /// driverType and properties fields are filled the same way in both.
        /// </summary>
        public string AddDriverProps(string parentId, string parentPropertyName, string driverType, LPropertyValue[] properties) {
            AddDriverPropsRequest inValue = new AddDriverPropsRequest();
            inValue.parentId = parentId;
            inValue.parentPropertyName = parentPropertyName;
            inValue.driverType = driverType;
            inValue.properties = properties;
            // Returns the AddDriverPropsResult string taken from the response.
            return ((ILNetworkConfigurationService)(this)).AddDriverProps(inValue).AddDriverPropsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddDriverPropsResponse> ILNetworkConfigurationService.AddDriverPropsAsync(AddDriverPropsRequest request) {
            return base.Channel.AddDriverPropsAsync(request);
        }
        
        /// <summary>
        /// The async overload fills all four fields before the call. Leaving any of them unset
        /// would send that field's default, which is null for these reference types.
        /// </summary>
        public System.Threading.Tasks.Task<AddDriverPropsResponse> AddDriverPropsAsync(string parentId, string parentPropertyName, string driverType, LPropertyValue[] properties) {
            AddDriverPropsRequest inValue = new AddDriverPropsRequest();
            inValue.parentId = parentId;
            inValue.parentPropertyName = parentPropertyName;
            inValue.driverType = driverType;
            inValue.properties = properties;
            return ((ILNetworkConfigurationService)(this)).AddDriverPropsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveDriverResponse ILNetworkConfigurationService.RemoveDriver(RemoveDriverRequest request) {
            // Forwards the removal request to the channel unchanged.
            return base.Channel.RemoveDriver(request);
        }
        
        /// <summary>
        /// Unlike the add operations, this returns an LDriverFullInfo taken from
        /// RemoveDriverResult. The two boolean flags are copied into the request as given and are
        /// never examined on the client.
        /// </summary>
        public LDriverFullInfo RemoveDriver(string driverId, bool isProcessing, bool isProcessingAccessPoint) {
            RemoveDriverRequest inValue = new RemoveDriverRequest();
            inValue.driverId = driverId;
            inValue.isProcessing = isProcessing;
            inValue.isProcessingAccessPoint = isProcessingAccessPoint;
            // The caller gets the LDriverFullInfo object and loses access to the rest of the
            // RemoveDriverResponse.
            return ((ILNetworkConfigurationService)(this)).RemoveDriver(inValue).RemoveDriverResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveDriverResponse> ILNetworkConfigurationService.RemoveDriverAsync(RemoveDriverRequest request) {
            return base.Channel.RemoveDriverAsync(request);
        }
        
        /// <summary>
        /// Returns Task&lt;RemoveDriverResponse&gt;, so awaiting callers reach the LDriverFullInfo
        /// through RemoveDriverResult.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveDriverResponse> RemoveDriverAsync(string driverId, bool isProcessing, bool isProcessingAccessPoint) {
            RemoveDriverRequest inValue = new RemoveDriverRequest();
            inValue.driverId = driverId;
            inValue.isProcessing = isProcessing;
            inValue.isProcessingAccessPoint = isProcessingAccessPoint;
            return ((ILNetworkConfigurationService)(this)).RemoveDriverAsync(inValue);
        }
        
        /// <summary>
        /// Passes parentId and childId straight to the channel in that order. Swapping the
        /// arguments changes the request that is sent.
        /// </summary>
        public void AddNetworkToSubnetworkLink(string parentId, string childId) {
            base.Channel.AddNetworkToSubnetworkLink(parentId, childId);
        }
        
        /// <summary>
        /// Async form with the same argument order. The channel's Task is returned without
        /// awaiting.
        /// </summary>
        public System.Threading.Tasks.Task AddNetworkToSubnetworkLinkAsync(string parentId, string childId) {
            return base.Channel.AddNetworkToSubnetworkLinkAsync(parentId, childId);
        }
        
        /// <summary>
        /// Uses the same parent-then-child order as AddNetworkToSubnetworkLink, so a link added
        /// with one pair of ids is removed with the same pair in the same order.
        /// </summary>
        public void RemoveNetworkToSubnetworkLink(string parentId, string childId) {
            base.Channel.RemoveNetworkToSubnetworkLink(parentId, childId);
        }
        
        /// <summary>
        /// Returns the channel's Task directly.
        /// </summary>
        public System.Threading.Tasks.Task RemoveNetworkToSubnetworkLinkAsync(string parentId, string childId) {
            return base.Channel.RemoveNetworkToSubnetworkLinkAsync(parentId, childId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetPropertyResponse ILNetworkConfigurationService.SetProperty(SetPropertyRequest request) {
            // Forwards the request unchanged. SetPropertyResponse carries no value that the
            // wrapper below uses.
            return base.Channel.SetProperty(request);
        }
        
        /// <summary>
        /// A void wrapper: the response from the explicit member is discarded, so this form gives
        /// no result and reports failure only by throwing. propertyValue is sent as a string with
        /// no conversion on the client.
        /// </summary>
        public void SetProperty(ResourceType resourceType, string resourceId, string propertyName, string propertyValue) {
            SetPropertyRequest inValue = new SetPropertyRequest();
            inValue.resourceType = resourceType;
            inValue.resourceId = resourceId;
            inValue.propertyName = propertyName;
            inValue.propertyValue = propertyValue;
            ((ILNetworkConfigurationService)(this)).SetProperty(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetPropertyResponse> ILNetworkConfigurationService.SetPropertyAsync(SetPropertyRequest request) {
            return base.Channel.SetPropertyAsync(request);
        }
        
        /// <summary>
        /// The synchronous form returns nothing, but this one returns
        /// Task&lt;SetPropertyResponse&gt;. Callers can simply await it and ignore the value.
        /// </summary>
        public System.Threading.Tasks.Task<SetPropertyResponse> SetPropertyAsync(ResourceType resourceType, string resourceId, string propertyName, string propertyValue) {
            SetPropertyRequest inValue = new SetPropertyRequest();
            inValue.resourceType = resourceType;
            inValue.resourceId = resourceId;
            inValue.propertyName = propertyName;
            inValue.propertyValue = propertyValue;
            return ((ILNetworkConfigurationService)(this)).SetPropertyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetPropertyValuesResponse ILNetworkConfigurationService.SetPropertyValues(SetPropertyValuesRequest request) {
            // Forwards the batch request unchanged.
            return base.Channel.SetPropertyValues(request);
        }
        
        /// <summary>
        /// The batch counterpart of SetProperty. The whole LResourcePropertyValues[] goes in one
        /// request, and the array instance is passed by reference without any null or empty check.
        /// </summary>
        public void SetPropertyValues(LResourcePropertyValues[] resources) {
            SetPropertyValuesRequest inValue = new SetPropertyValuesRequest();
            inValue.resources = resources;
            ((ILNetworkConfigurationService)(this)).SetPropertyValues(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetPropertyValuesResponse> ILNetworkConfigurationService.SetPropertyValuesAsync(SetPropertyValuesRequest request) {
            return base.Channel.SetPropertyValuesAsync(request);
        }
        
        /// <summary>
        /// Builds the single-field request and returns the response Task unread.
        /// </summary>
        public System.Threading.Tasks.Task<SetPropertyValuesResponse> SetPropertyValuesAsync(LResourcePropertyValues[] resources) {
            SetPropertyValuesRequest inValue = new SetPropertyValuesRequest();
            inValue.resources = resources;
            return ((ILNetworkConfigurationService)(this)).SetPropertyValuesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUserResponse ILNetworkConfigurationService.AddUser(AddUserRequest request) {
            // Forwards the request unchanged.
            return base.Channel.AddUser(request);
        }
        
        /// <summary>
        /// Returns the LUser from AddUserResult. The argument named passsword fills the request
        /// field of the same name, and the names must stay in step with the request type for this
        /// to compile.
        /// </summary>
        public LUser AddUser(string login, string passsword, string fullName, string description) {
            AddUserRequest inValue = new AddUserRequest();
            inValue.login = login;
            inValue.passsword = passsword;
            inValue.fullName = fullName;
            inValue.description = description;
            return ((ILNetworkConfigurationService)(this)).AddUser(inValue).AddUserResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddUserResponse> ILNetworkConfigurationService.AddUserAsync(AddUserRequest request) {
            return base.Channel.AddUserAsync(request);
        }
        
        /// <summary>
        /// Fills the same four fields as the synchronous form, then returns the response Task, so
        /// the caller reads AddUserResult to get the LUser.
        /// </summary>
        public System.Threading.Tasks.Task<AddUserResponse> AddUserAsync(string login, string passsword, string fullName, string description) {
            AddUserRequest inValue = new AddUserRequest();
            inValue.login = login;
            inValue.passsword = passsword;
            inValue.fullName = fullName;
            inValue.description = description;
            return ((ILNetworkConfigurationService)(this)).AddUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveUserResponse ILNetworkConfigurationService.SaveUser(SaveUserRequest request) {
            // Forwards the request unchanged.
            return base.Channel.SaveUser(request);
        }
        
        /// <summary>
        /// Sends all six fields, including changePasswordRequired. Here the password goes into a
        /// field named password, not passsword as in AddUser. The response is discarded.
        /// </summary>
        public void SaveUser(string id, string login, string password, string fullName, string description, bool changePasswordRequired) {
            SaveUserRequest inValue = new SaveUserRequest();
            inValue.id = id;
            inValue.login = login;
            inValue.password = password;
            inValue.fullName = fullName;
            inValue.description = description;
            inValue.changePasswordRequired = changePasswordRequired;
            ((ILNetworkConfigurationService)(this)).SaveUser(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveUserResponse> ILNetworkConfigurationService.SaveUserAsync(SaveUserRequest request) {
            return base.Channel.SaveUserAsync(request);
        }
        
        /// <summary>
        /// Same six fields, but the SaveUserResponse Task is returned rather than dropped.
        /// </summary>
        public System.Threading.Tasks.Task<SaveUserResponse> SaveUserAsync(string id, string login, string password, string fullName, string description, bool changePasswordRequired) {
            SaveUserRequest inValue = new SaveUserRequest();
            inValue.id = id;
            inValue.login = login;
            inValue.password = password;
            inValue.fullName = fullName;
            inValue.description = description;
            inValue.changePasswordRequired = changePasswordRequired;
            return ((ILNetworkConfigurationService)(this)).SaveUserAsync(inValue);
        }
        
        /// <summary>
        /// Passes the user id directly to the channel, with no request object.
        /// </summary>
        public void RemoveUser(string id) {
            base.Channel.RemoveUser(id);
        }
        
        /// <summary>
        /// Returns the channel's Task unchanged.
        /// </summary>
        public System.Threading.Tasks.Task RemoveUserAsync(string id) {
            return base.Channel.RemoveUserAsync(id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUserGroupResponse ILNetworkConfigurationService.AddUserGroup(AddUserGroupRequest request) {
            return base.Channel.AddUserGroup(request);
        }
        
        /// <summary>
        /// Returns the LUserGroup from AddUserGroupResult. Like AddUser, this returns an object
        /// rather than an id string.
        /// </summary>
        public LUserGroup AddUserGroup(string name, string description) {
            AddUserGroupRequest inValue = new AddUserGroupRequest();
            inValue.name = name;
            inValue.description = description;
            return ((ILNetworkConfigurationService)(this)).AddUserGroup(inValue).AddUserGroupResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddUserGroupResponse> ILNetworkConfigurationService.AddUserGroupAsync(AddUserGroupRequest request) {
            return base.Channel.AddUserGroupAsync(request);
        }
        
        /// <summary>
        /// Returns Task&lt;AddUserGroupResponse&gt;, which the caller unwraps after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<AddUserGroupResponse> AddUserGroupAsync(string name, string description) {
            AddUserGroupRequest inValue = new AddUserGroupRequest();
            inValue.name = name;
            inValue.description = description;
            return ((ILNetworkConfigurationService)(this)).AddUserGroupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveUserGroupResponse ILNetworkConfigurationService.SaveUserGroup(SaveUserGroupRequest request) {
            return base.Channel.SaveUserGroup(request);
        }
        
        /// <summary>
        /// Sends id, name and description, then discards the SaveUserGroupResponse.
        /// </summary>
        public void SaveUserGroup(string id, string name, string description) {
            SaveUserGroupRequest inValue = new SaveUserGroupRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.description = description;
            ((ILNetworkConfigurationService)(this)).SaveUserGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveUserGroupResponse> ILNetworkConfigurationService.SaveUserGroupAsync(SaveUserGroupRequest request) {
            return base.Channel.SaveUserGroupAsync(request);
        }
        
        /// <summary>
        /// Same three fields as the synchronous form, with the response Task returned.
        /// </summary>
        public System.Threading.Tasks.Task<SaveUserGroupResponse> SaveUserGroupAsync(string id, string name, string description) {
            SaveUserGroupRequest inValue = new SaveUserGroupRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.description = description;
            return ((ILNetworkConfigurationService)(this)).SaveUserGroupAsync(inValue);
        }
        
        /// <summary>
        /// Passes the group id directly to the channel.
        /// </summary>
        public void RemoveUserGroup(string id) {
            base.Channel.RemoveUserGroup(id);
        }
        
        public System.Threading.Tasks.Task RemoveUserGroupAsync(string id) {
            return base.Channel.RemoveUserGroupAsync(id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUsersToUserGroupResponse ILNetworkConfigurationService.AddUsersToUserGroup(AddUsersToUserGroupRequest request) {
            return base.Channel.AddUsersToUserGroup(request);
        }
        
        /// <summary>
        /// Takes one group and many users. The userIDs array is sent as given, and duplicates,
        /// nulls or an empty array are not filtered here.
        /// </summary>
        public void AddUsersToUserGroup(string userGroupID, string[] userIDs) {
            AddUsersToUserGroupRequest inValue = new AddUsersToUserGroupRequest();
            inValue.userGroupID = userGroupID;
            inValue.userIDs = userIDs;
            ((ILNetworkConfigurationService)(this)).AddUsersToUserGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddUsersToUserGroupResponse> ILNetworkConfigurationService.AddUsersToUserGroupAsync(AddUsersToUserGroupRequest request) {
            return base.Channel.AddUsersToUserGroupAsync(request);
        }
        
        /// <summary>
        /// Builds the same two-field request and returns the response Task.
        /// </summary>
        public System.Threading.Tasks.Task<AddUsersToUserGroupResponse> AddUsersToUserGroupAsync(string userGroupID, string[] userIDs) {
            AddUsersToUserGroupRequest inValue = new AddUsersToUserGroupRequest();
            inValue.userGroupID = userGroupID;
            inValue.userIDs = userIDs;
            return ((ILNetworkConfigurationService)(this)).AddUsersToUserGroupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveUsersFromUserGroupResponse ILNetworkConfigurationService.RemoveUsersFromUserGroup(RemoveUsersFromUserGroupRequest request) {
            return base.Channel.RemoveUsersFromUserGroup(request);
        }
        
        /// <summary>
        /// The inverse of AddUsersToUserGroup, with the same argument order and the same unchecked
        /// array. The response is discarded.
        /// </summary>
        public void RemoveUsersFromUserGroup(string userGroupID, string[] userIDs) {
            RemoveUsersFromUserGroupRequest inValue = new RemoveUsersFromUserGroupRequest();
            inValue.userGroupID = userGroupID;
            inValue.userIDs = userIDs;
            ((ILNetworkConfigurationService)(this)).RemoveUsersFromUserGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveUsersFromUserGroupResponse> ILNetworkConfigurationService.RemoveUsersFromUserGroupAsync(RemoveUsersFromUserGroupRequest request) {
            return base.Channel.RemoveUsersFromUserGroupAsync(request);
        }
        
        /// <summary>
        /// Returns the RemoveUsersFromUserGroupResponse Task without reading it.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveUsersFromUserGroupResponse> RemoveUsersFromUserGroupAsync(string userGroupID, string[] userIDs) {
            RemoveUsersFromUserGroupRequest inValue = new RemoveUsersFromUserGroupRequest();
            inValue.userGroupID = userGroupID;
            inValue.userIDs = userIDs;
            return ((ILNetworkConfigurationService)(this)).RemoveUsersFromUserGroupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUserGroupsToUserResponse ILNetworkConfigurationService.AddUserGroupsToUser(AddUserGroupsToUserRequest request) {
            return base.Channel.AddUserGroupsToUser(request);
        }
        
        /// <summary>
        /// Mirrors AddUsersToUserGroup from the user's side, with one user and many groups. Both
        /// forms exist as separate service operations with their own request types.
        /// </summary>
        public void AddUserGroupsToUser(string userID, string[] userGroupIDs) {
            AddUserGroupsToUserRequest inValue = new AddUserGroupsToUserRequest();
            inValue.userID = userID;
            inValue.userGroupIDs = userGroupIDs;
            ((ILNetworkConfigurationService)(this)).AddUserGroupsToUser(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddUserGroupsToUserResponse> ILNetworkConfigurationService.AddUserGroupsToUserAsync(AddUserGroupsToUserRequest request) {
            return base.Channel.AddUserGroupsToUserAsync(request);
        }
        
        /// <summary>
        /// Returns the response Task, built in the same way as the synchronous overload.
        /// </summary>
        public System.Threading.Tasks.Task<AddUserGroupsToUserResponse> AddUserGroupsToUserAsync(string userID, string[] userGroupIDs) {
            AddUserGroupsToUserRequest inValue = new AddUserGroupsToUserRequest();
            inValue.userID = userID;
            inValue.userGroupIDs = userGroupIDs;
            return ((ILNetworkConfigurationService)(this)).AddUserGroupsToUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveUserGroupsFromUserResponse ILNetworkConfigurationService.RemoveUserGroupsFromUser(RemoveUserGroupsFromUserRequest request) {
            return base.Channel.RemoveUserGroupsFromUser(request);
        }
        
        /// <summary>
        /// Removes the listed group ids from one user. The array is passed by reference and is not
        /// checked.
        /// </summary>
        public void RemoveUserGroupsFromUser(string userID, string[] userGroupIDs) {
            RemoveUserGroupsFromUserRequest inValue = new RemoveUserGroupsFromUserRequest();
            inValue.userID = userID;
            inValue.userGroupIDs = userGroupIDs;
            ((ILNetworkConfigurationService)(this)).RemoveUserGroupsFromUser(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveUserGroupsFromUserResponse> ILNetworkConfigurationService.RemoveUserGroupsFromUserAsync(RemoveUserGroupsFromUserRequest request) {
            return base.Channel.RemoveUserGroupsFromUserAsync(request);
        }
        
        /// <summary>
        /// Async form of the same two-field request.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveUserGroupsFromUserResponse> RemoveUserGroupsFromUserAsync(string userID, string[] userGroupIDs) {
            RemoveUserGroupsFromUserRequest inValue = new RemoveUserGroupsFromUserRequest();
            inValue.userID = userID;
            inValue.userGroupIDs = userGroupIDs;
            return ((ILNetworkConfigurationService)(this)).RemoveUserGroupsFromUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddClaimResponse ILNetworkConfigurationService.AddClaim(AddClaimRequest request) {
            return base.Channel.AddClaim(request);
        }
        
        /// <summary>
        /// Returns the AddClaimResult string. The ClaimSaveData object is placed in the request as
        /// is, without validation.
        /// </summary>
        public string AddClaim(string userGroupId, ClaimSaveData data) {
            AddClaimRequest inValue = new AddClaimRequest();
            inValue.userGroupId = userGroupId;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).AddClaim(inValue).AddClaimResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddClaimResponse> ILNetworkConfigurationService.AddClaimAsync(AddClaimRequest request) {
            return base.Channel.AddClaimAsync(request);
        }
        
        /// <summary>
        /// Returns Task&lt;AddClaimResponse&gt;, so callers read AddClaimResult themselves after
        /// awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<AddClaimResponse> AddClaimAsync(string userGroupId, ClaimSaveData data) {
            AddClaimRequest inValue = new AddClaimRequest();
            inValue.userGroupId = userGroupId;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).AddClaimAsync(inValue);
        }
        
        /// <summary>
        /// Passes claimId straight to the channel, with no request object and no result.
        /// </summary>
        public void RemoveClaim(string claimId) {
            base.Channel.RemoveClaim(claimId);
        }
        
        public System.Threading.Tasks.Task RemoveClaimAsync(string claimId) {
            return base.Channel.RemoveClaimAsync(claimId);
        }
        
        /// <summary>
        /// Passes the schedule id directly to the channel. This form has no request wrapper and no
        /// return value.
        /// </summary>
        public void RemoveAcsSchedule(string id) {
            base.Channel.RemoveAcsSchedule(id);
        }
        
        public System.Threading.Tasks.Task RemoveAcsScheduleAsync(string id) {
            return base.Channel.RemoveAcsScheduleAsync(id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddAcsDayScheduleResponse ILNetworkConfigurationService.AddAcsDaySchedule(AddAcsDayScheduleRequest request) {
            return base.Channel.AddAcsDaySchedule(request);
        }
        
        /// <summary>
        /// Returns the AcsDaySchedule from AddAcsDayScheduleResult. The RGDayIntervals value goes
        /// into the request unchanged.
        /// </summary>
        public AcsDaySchedule AddAcsDaySchedule(string name, string comment, RGDayIntervals dayIntervals) {
            AddAcsDayScheduleRequest inValue = new AddAcsDayScheduleRequest();
            inValue.name = name;
            inValue.comment = comment;
            inValue.dayIntervals = dayIntervals;
            return ((ILNetworkConfigurationService)(this)).AddAcsDaySchedule(inValue).AddAcsDayScheduleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddAcsDayScheduleResponse> ILNetworkConfigurationService.AddAcsDayScheduleAsync(AddAcsDayScheduleRequest request) {
            return base.Channel.AddAcsDayScheduleAsync(request);
        }
        
        /// <summary>
        /// The async form fills the same three fields and returns the response Task unread.
        /// </summary>
        public System.Threading.Tasks.Task<AddAcsDayScheduleResponse> AddAcsDayScheduleAsync(string name, string comment, RGDayIntervals dayIntervals) {
            AddAcsDayScheduleRequest inValue = new AddAcsDayScheduleRequest();
            inValue.name = name;
            inValue.comment = comment;
            inValue.dayIntervals = dayIntervals;
            return ((ILNetworkConfigurationService)(this)).AddAcsDayScheduleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddAcsDayScheduleForOwnerResponse ILNetworkConfigurationService.AddAcsDayScheduleForOwner(AddAcsDayScheduleForOwnerRequest request) {
            return base.Channel.AddAcsDayScheduleForOwner(request);
        }
        
        /// <summary>
        /// Identical to AddAcsDaySchedule except for the extra owner field of type
        /// AcsScheduleOwnerType. It returns AddAcsDayScheduleForOwnerResult.
        /// </summary>
        public AcsDaySchedule AddAcsDayScheduleForOwner(string name, string comment, RGDayIntervals dayIntervals, AcsScheduleOwnerType owner) {
            AddAcsDayScheduleForOwnerRequest inValue = new AddAcsDayScheduleForOwnerRequest();
            inValue.name = name;
            inValue.comment = comment;
            inValue.dayIntervals = dayIntervals;
            inValue.owner = owner;
            return ((ILNetworkConfigurationService)(this)).AddAcsDayScheduleForOwner(inValue).AddAcsDayScheduleForOwnerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddAcsDayScheduleForOwnerResponse> ILNetworkConfigurationService.AddAcsDayScheduleForOwnerAsync(AddAcsDayScheduleForOwnerRequest request) {
            return base.Channel.AddAcsDayScheduleForOwnerAsync(request);
        }
        
        /// <summary>
        /// Returns Task&lt;AddAcsDayScheduleForOwnerResponse&gt;. The owner is sent as given.
        /// </summary>
        public System.Threading.Tasks.Task<AddAcsDayScheduleForOwnerResponse> AddAcsDayScheduleForOwnerAsync(string name, string comment, RGDayIntervals dayIntervals, AcsScheduleOwnerType owner) {
            AddAcsDayScheduleForOwnerRequest inValue = new AddAcsDayScheduleForOwnerRequest();
            inValue.name = name;
            inValue.comment = comment;
            inValue.dayIntervals = dayIntervals;
            inValue.owner = owner;
            return ((ILNetworkConfigurationService)(this)).AddAcsDayScheduleForOwnerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveAcsDayScheduleResponse ILNetworkConfigurationService.SaveAcsDaySchedule(SaveAcsDayScheduleRequest request) {
            return base.Channel.SaveAcsDaySchedule(request);
        }
        
        /// <summary>
        /// Sends id, name, comment and dayIntervals, and discards the response, so failure shows
        /// only as an exception.
        /// </summary>
        public void SaveAcsDaySchedule(string id, string name, string comment, RGDayIntervals dayIntervals) {
            SaveAcsDayScheduleRequest inValue = new SaveAcsDayScheduleRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.comment = comment;
            inValue.dayIntervals = dayIntervals;
            ((ILNetworkConfigurationService)(this)).SaveAcsDaySchedule(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveAcsDayScheduleResponse> ILNetworkConfigurationService.SaveAcsDayScheduleAsync(SaveAcsDayScheduleRequest request) {
            return base.Channel.SaveAcsDayScheduleAsync(request);
        }
        
        /// <summary>
        /// Same four fields as the synchronous form, with the SaveAcsDayScheduleResponse Task
        /// returned to the caller.
        /// </summary>
        public System.Threading.Tasks.Task<SaveAcsDayScheduleResponse> SaveAcsDayScheduleAsync(string id, string name, string comment, RGDayIntervals dayIntervals) {
            SaveAcsDayScheduleRequest inValue = new SaveAcsDayScheduleRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.comment = comment;
            inValue.dayIntervals = dayIntervals;
            return ((ILNetworkConfigurationService)(this)).SaveAcsDayScheduleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveAcsDayScheduleForOwnerResponse ILNetworkConfigurationService.SaveAcsDayScheduleForOwner(SaveAcsDayScheduleForOwnerRequest request) {
            return base.Channel.SaveAcsDayScheduleForOwner(request);
        }
        
        /// <summary>
        /// Adds the owner field to the SaveAcsDaySchedule request. It is a separate service
        /// operation with its own request type, and the response is discarded.
        /// </summary>
        public void SaveAcsDayScheduleForOwner(string id, string name, string comment, RGDayIntervals dayIntervals, AcsScheduleOwnerType owner) {
            SaveAcsDayScheduleForOwnerRequest inValue = new SaveAcsDayScheduleForOwnerRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.comment = comment;
            inValue.dayIntervals = dayIntervals;
            inValue.owner = owner;
            ((ILNetworkConfigurationService)(this)).SaveAcsDayScheduleForOwner(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveAcsDayScheduleForOwnerResponse> ILNetworkConfigurationService.SaveAcsDayScheduleForOwnerAsync(SaveAcsDayScheduleForOwnerRequest request) {
            return base.Channel.SaveAcsDayScheduleForOwnerAsync(request);
        }
        
        /// <summary>
        /// Fills the same five fields as the synchronous overload and returns the response Task
        /// without awaiting it.
        /// </summary>
        public System.Threading.Tasks.Task<SaveAcsDayScheduleForOwnerResponse> SaveAcsDayScheduleForOwnerAsync(string id, string name, string comment, RGDayIntervals dayIntervals, AcsScheduleOwnerType owner) {
            SaveAcsDayScheduleForOwnerRequest inValue = new SaveAcsDayScheduleForOwnerRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.comment = comment;
            inValue.dayIntervals = dayIntervals;
            inValue.owner = owner;
            return ((ILNetworkConfigurationService)(this)).SaveAcsDayScheduleForOwnerAsync(inValue);
        }
    }
}
