/*
 * Exposes the operations of the ILNetworkService contract as typed calls over the WCF channel that
 * ClientBase supplies. An operation appears in up to four forms: an explicit interface member that
 * takes a request message and hands it straight to base.Channel, a public wrapper that builds that
 * request from plain arguments and returns only its result field, and the same pair for a
 * Task-returning call. Data flows from the arguments into a fresh request object, through a cast
 * to the interface, into the explicit member, over the channel, and back as a response object. The
 * async wrappers return the whole response, so callers unwrap the result property themselves.
 * Besides the inherited channel, no state is kept between calls.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace CalraTec
{
    public partial class LNetworkServiceClient : System.ServiceModel.ClientBase<CalraTec.ILNetworkService>, CalraTec.ILNetworkService
    {
        /// <summary>
        /// Packs the four folder query arguments into a GetFoldersRequest and dispatches it
        /// asynchronously. Unlike the synchronous wrappers, the returned task yields the
        /// GetFoldersResponse wrapper rather than the folder data, so the caller must read the data
        /// out of the response after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetFoldersResponse> GetFoldersAsync(CalraTec.OwnerType ownerType, string folderId, System.Nullable<int> left_key, bool isIncludeChilds)
        {
            // A new request object is built on every call and held only in a local, so two calls
            // through the same client cannot share or overwrite each other's arguments.
            CalraTec.GetFoldersRequest inValue = new CalraTec.GetFoldersRequest();
            inValue.ownerType = ownerType;
            inValue.folderId = folderId;
            // left_key is nullable, and a null is copied into the request unchanged; this wrapper
            // supplies no default key of its own.
            inValue.left_key = left_key;
            inValue.isIncludeChilds = isIncludeChilds;
            // The cast to ILNetworkService is what reaches the request-based member, because
            // members implemented explicitly cannot be called through the class type. Without the
            // cast the call would not resolve to the interface member.
            return ((CalraTec.ILNetworkService)(this)).GetFoldersAsync(inValue);
        }

        /// <summary>
        /// EditorBrowsable Advanced only hides this request-level member from default IntelliSense
        /// lists, steering callers toward the argument-based wrapper. It changes nothing at run
        /// time.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetFoldersWithAccessLevelResponse CalraTec.ILNetworkService.GetFoldersWithAccessLevel(CalraTec.GetFoldersWithAccessLevelRequest request)
        {
            // Hands the request unchanged to the channel proxy inherited from ClientBase. The call
            // blocks until the reply arrives, and communication failures, timeouts and service
            // faults surface as exceptions that nothing here catches.
            return base.Channel.GetFoldersWithAccessLevel(request);
        }

        /// <summary>
        /// Synchronous convenience form that takes only the folder id and returns the array of
        /// folders with access levels. The array comes back exactly as deserialized, with no
        /// empty-array substitution, so callers cannot assume it is non-null.
        /// </summary>
        public CalraTec.FolderInfoWithAccessLevel[] GetFoldersWithAccessLevel(string folderId)
        {
            CalraTec.GetFoldersWithAccessLevelRequest inValue = new CalraTec.GetFoldersWithAccessLevelRequest();
            inValue.folderId = folderId;
            // Routing through the interface sends the call via the explicit member above. Wrapper
            // callers and direct request-level callers therefore share a single path to
            // base.Channel.
            CalraTec.GetFoldersWithAccessLevelResponse retVal = ((CalraTec.ILNetworkService)(this)).GetFoldersWithAccessLevel(inValue);
            // Only this result field is returned and the response wrapper is dropped. Callers who
            // need the full response object should call the interface member instead.
            return retVal.GetFoldersWithAccessLevelResult;
        }

        /// <summary>
        /// Task-based counterpart of the explicit member above. It returns the channel's task
        /// directly without awaiting it, so this method adds no continuation of its own.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetFoldersWithAccessLevelResponse> CalraTec.ILNetworkService.GetFoldersWithAccessLevelAsync(CalraTec.GetFoldersWithAccessLevelRequest request)
        {
            // No work is done before the channel call, so the task returned here is the one the
            // channel produces.
            return base.Channel.GetFoldersWithAccessLevelAsync(request);
        }

        /// <summary>
        /// Unlike the synchronous GetFoldersWithAccessLevel, this returns the whole response. After
        /// awaiting, read GetFoldersWithAccessLevelResult to get the same array the synchronous
        /// form returns.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetFoldersWithAccessLevelResponse> GetFoldersWithAccessLevelAsync(string folderId)
        {
            CalraTec.GetFoldersWithAccessLevelRequest inValue = new CalraTec.GetFoldersWithAccessLevelRequest();
            inValue.folderId = folderId;
            // Goes through the interface cast for the same reason as the synchronous wrapper: the
            // async request member is also implemented explicitly.
            return ((CalraTec.ILNetworkService)(this)).GetFoldersWithAccessLevelAsync(inValue);
        }

        /// <summary>
        /// Request-level member for looking up a folder by access-level id. It forwards the message
        /// to the channel without inspecting it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetFolderForAccessLevelResponse CalraTec.ILNetworkService.GetFolderForAccessLevel(CalraTec.GetFolderForAccessLevelRequest request)
        {
            return base.Channel.GetFolderForAccessLevel(request);
        }

        /// <summary>
        /// Sends accessLevelId and returns a single FolderInfo rather than an array. The id string
        /// is forwarded as given, with no null or empty check on this side.
        /// </summary>
        public CalraTec.FolderInfo GetFolderForAccessLevel(string accessLevelId)
        {
            CalraTec.GetFolderForAccessLevelRequest inValue = new CalraTec.GetFolderForAccessLevelRequest();
            inValue.accessLevelId = accessLevelId;
            CalraTec.GetFolderForAccessLevelResponse retVal = ((CalraTec.ILNetworkService)(this)).GetFolderForAccessLevel(inValue);
            // Returns the FolderInfo field of the reply exactly as it was deserialized. This
            // wrapper does not substitute a default when the field is empty.
            return retVal.GetFolderForAccessLevelResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetFolderForAccessLevelResponse> CalraTec.ILNetworkService.GetFolderForAccessLevelAsync(CalraTec.GetFolderForAccessLevelRequest request)
        {
            return base.Channel.GetFolderForAccessLevelAsync(request);
        }

        /// <summary>
        /// Async form of the folder lookup by access level. The caller unwraps
        /// GetFolderForAccessLevelResult from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetFolderForAccessLevelResponse> GetFolderForAccessLevelAsync(string accessLevelId)
        {
            CalraTec.GetFolderForAccessLevelRequest inValue = new CalraTec.GetFolderForAccessLevelRequest();
            inValue.accessLevelId = accessLevelId;
            return ((CalraTec.ILNetworkService)(this)).GetFolderForAccessLevelAsync(inValue);
        }

        /// <summary>
        /// Favorite-folder queries come in a user-keyed flavour and a workplace-keyed flavour. This
        /// member takes the user-keyed request and passes it directly to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetFavoriteFoldersResponse CalraTec.ILNetworkService.GetFavoriteFolders(CalraTec.GetFavoriteFoldersRequest request)
        {
            return base.Channel.GetFavoriteFolders(request);
        }

        /// <summary>
        /// Takes the same folderId, left_key and isIncludeChilds trio as GetFoldersAsync, plus a
        /// userId. It returns FavoriteFolderInfo items instead of plain folder data.
        /// </summary>
        public CalraTec.FavoriteFolderInfo[] GetFavoriteFolders(string userId, string folderId, System.Nullable<int> left_key, bool isIncludeChilds)
        {
            CalraTec.GetFavoriteFoldersRequest inValue = new CalraTec.GetFavoriteFoldersRequest();
            inValue.userId = userId;
            inValue.folderId = folderId;
            // A null left_key stays null in the request instead of being turned into zero here, so
            // null and 0 remain different inputs.
            inValue.left_key = left_key;
            inValue.isIncludeChilds = isIncludeChilds;
            CalraTec.GetFavoriteFoldersResponse retVal = ((CalraTec.ILNetworkService)(this)).GetFavoriteFolders(inValue);
            // Returns the favorite-folder array field. Each request field is assigned by name, so
            // the order of the assignments above has no effect on what is sent.
            return retVal.GetFavoriteFoldersResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetFavoriteFoldersResponse> CalraTec.ILNetworkService.GetFavoriteFoldersAsync(CalraTec.GetFavoriteFoldersRequest request)
        {
            return base.Channel.GetFavoriteFoldersAsync(request);
        }

        /// <summary>
        /// Async version of the user-keyed favorites query. It builds an identical request, so
        /// switching between the sync and async forms changes only how the reply is delivered.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetFavoriteFoldersResponse> GetFavoriteFoldersAsync(string userId, string folderId, System.Nullable<int> left_key, bool isIncludeChilds)
        {
            CalraTec.GetFavoriteFoldersRequest inValue = new CalraTec.GetFavoriteFoldersRequest();
            inValue.userId = userId;
            inValue.folderId = folderId;
            inValue.left_key = left_key;
            inValue.isIncludeChilds = isIncludeChilds;
            // After awaiting, GetFavoriteFoldersResult on the response holds the array that the
            // synchronous wrapper would have returned.
            return ((CalraTec.ILNetworkService)(this)).GetFavoriteFoldersAsync(inValue);
        }

        /// <summary>
        /// Request-level member for the workplace-keyed favorites query. Its request has the same
        /// shape as the user-keyed one, except that the key field is workpplaceId.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetFavoriteFoldersByWorkplaceResponse CalraTec.ILNetworkService.GetFavoriteFoldersByWorkplace(CalraTec.GetFavoriteFoldersByWorkplaceRequest request)
        {
            return base.Channel.GetFavoriteFoldersByWorkplace(request);
        }

        /// <summary>
        /// Same as GetFavoriteFolders but scoped by workplace. Both the parameter and the request
        /// field are spelled workpplaceId, and the wrapper copies one into the other under that
        /// exact name.
        /// </summary>
        public CalraTec.FavoriteFolderInfo[] GetFavoriteFoldersByWorkplace(string workpplaceId, string folderId, System.Nullable<int> left_key, bool isIncludeChilds)
        {
            CalraTec.GetFavoriteFoldersByWorkplaceRequest inValue = new CalraTec.GetFavoriteFoldersByWorkplaceRequest();
            // The remaining three fields are filled exactly as in the user-keyed query, so the two
            // calls differ only in their key.
            inValue.workpplaceId = workpplaceId;
            inValue.folderId = folderId;
            inValue.left_key = left_key;
            inValue.isIncludeChilds = isIncludeChilds;
            CalraTec.GetFavoriteFoldersByWorkplaceResponse retVal = ((CalraTec.ILNetworkService)(this)).GetFavoriteFoldersByWorkplace(inValue);
            return retVal.GetFavoriteFoldersByWorkplaceResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetFavoriteFoldersByWorkplaceResponse> CalraTec.ILNetworkService.GetFavoriteFoldersByWorkplaceAsync(CalraTec.GetFavoriteFoldersByWorkplaceRequest request)
        {
            return base.Channel.GetFavoriteFoldersByWorkplaceAsync(request);
        }

        /// <summary>
        /// Async workplace-keyed favorites query. It returns the response object, whose
        /// GetFavoriteFoldersByWorkplaceResult holds the array.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetFavoriteFoldersByWorkplaceResponse> GetFavoriteFoldersByWorkplaceAsync(string workpplaceId, string folderId, System.Nullable<int> left_key, bool isIncludeChilds)
        {
            CalraTec.GetFavoriteFoldersByWorkplaceRequest inValue = new CalraTec.GetFavoriteFoldersByWorkplaceRequest();
            inValue.workpplaceId = workpplaceId;
            inValue.folderId = folderId;
            inValue.left_key = left_key;
            inValue.isIncludeChilds = isIncludeChilds;
            return ((CalraTec.ILNetworkService)(this)).GetFavoriteFoldersByWorkplaceAsync(inValue);
        }

        /// <summary>
        /// Request-level member for favorites that include employee groups. Unlike the plain
        /// favorites calls, this request sets no left_key or isIncludeChilds.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetFavoriteFoldersWithEmployeeGroupsResponse CalraTec.ILNetworkService.GetFavoriteFoldersWithEmployeeGroups(CalraTec.GetFavoriteFoldersWithEmployeeGroupsRequest request)
        {
            return base.Channel.GetFavoriteFoldersWithEmployeeGroups(request);
        }

        /// <summary>
        /// Fills only userId and folderId. The element type, FavoriteFolderInfoWithEmployeeGroup,
        /// differs from the FavoriteFolderInfo returned by GetFavoriteFolders, so the two result
        /// arrays are not interchangeable.
        /// </summary>
        public CalraTec.FavoriteFolderInfoWithEmployeeGroup[] GetFavoriteFoldersWithEmployeeGroups(string userId, string folderId)
        {
            CalraTec.GetFavoriteFoldersWithEmployeeGroupsRequest inValue = new CalraTec.GetFavoriteFoldersWithEmployeeGroupsRequest();
            inValue.userId = userId;
            inValue.folderId = folderId;
            CalraTec.GetFavoriteFoldersWithEmployeeGroupsResponse retVal = ((CalraTec.ILNetworkService)(this)).GetFavoriteFoldersWithEmployeeGroups(inValue);
            return retVal.GetFavoriteFoldersWithEmployeeGroupsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetFavoriteFoldersWithEmployeeGroupsResponse> CalraTec.ILNetworkService.GetFavoriteFoldersWithEmployeeGroupsAsync(CalraTec.GetFavoriteFoldersWithEmployeeGroupsRequest request)
        {
            return base.Channel.GetFavoriteFoldersWithEmployeeGroupsAsync(request);
        }

        /// <summary>
        /// Async counterpart that fills the two-argument request the same way. The employee-group
        /// array is read from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetFavoriteFoldersWithEmployeeGroupsResponse> GetFavoriteFoldersWithEmployeeGroupsAsync(string userId, string folderId)
        {
            CalraTec.GetFavoriteFoldersWithEmployeeGroupsRequest inValue = new CalraTec.GetFavoriteFoldersWithEmployeeGroupsRequest();
            inValue.userId = userId;
            inValue.folderId = folderId;
            return ((CalraTec.ILNetworkService)(this)).GetFavoriteFoldersWithEmployeeGroupsAsync(inValue);
        }

        /// <summary>
        /// Workplace-keyed variant of the employee-group favorites request, forwarded untouched to
        /// the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResponse CalraTec.ILNetworkService.GetFavoriteFoldersWithEmployeeGroupsByWorkplace(CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceRequest request)
        {
            return base.Channel.GetFavoriteFoldersWithEmployeeGroupsByWorkplace(request);
        }

        /// <summary>
        /// Mirrors GetFavoriteFoldersWithEmployeeGroups with workpplaceId in place of userId. The
        /// returned element type is the same.
        /// </summary>
        public CalraTec.FavoriteFolderInfoWithEmployeeGroup[] GetFavoriteFoldersWithEmployeeGroupsByWorkplace(string workpplaceId, string folderId)
        {
            CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceRequest inValue = new CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceRequest();
            inValue.workpplaceId = workpplaceId;
            inValue.folderId = folderId;
            CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResponse retVal = ((CalraTec.ILNetworkService)(this)).GetFavoriteFoldersWithEmployeeGroupsByWorkplace(inValue);
            return retVal.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResponse> CalraTec.ILNetworkService.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceAsync(CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceRequest request)
        {
            return base.Channel.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceAsync(request);
        }

        public System.Threading.Tasks.Task<CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResponse> GetFavoriteFoldersWithEmployeeGroupsByWorkplaceAsync(string workpplaceId, string folderId)
        {
            CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceRequest inValue = new CalraTec.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceRequest();
            inValue.workpplaceId = workpplaceId;
            inValue.folderId = folderId;
            return ((CalraTec.ILNetworkService)(this)).GetFavoriteFoldersWithEmployeeGroupsByWorkplaceAsync(inValue);
        }

        /// <summary>
        /// Request-level member for the favorite folder tied to one employee group. The message
        /// goes to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetFavoriteFolderForEmployeeGroupResponse CalraTec.ILNetworkService.GetFavoriteFolderForEmployeeGroup(CalraTec.GetFavoriteFolderForEmployeeGroupRequest request)
        {
            return base.Channel.GetFavoriteFolderForEmployeeGroup(request);
        }

        /// <summary>
        /// Pairs a user id with an employee group id and returns a single FavoriteFolderInfo, not
        /// an array. Both ids are sent as given.
        /// </summary>
        public CalraTec.FavoriteFolderInfo GetFavoriteFolderForEmployeeGroup(string userId, string employeeGroupId)
        {
            CalraTec.GetFavoriteFolderForEmployeeGroupRequest inValue = new CalraTec.GetFavoriteFolderForEmployeeGroupRequest();
            inValue.userId = userId;
            inValue.employeeGroupId = employeeGroupId;
            CalraTec.GetFavoriteFolderForEmployeeGroupResponse retVal = ((CalraTec.ILNetworkService)(this)).GetFavoriteFolderForEmployeeGroup(inValue);
            return retVal.GetFavoriteFolderForEmployeeGroupResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetFavoriteFolderForEmployeeGroupResponse> CalraTec.ILNetworkService.GetFavoriteFolderForEmployeeGroupAsync(CalraTec.GetFavoriteFolderForEmployeeGroupRequest request)
        {
            return base.Channel.GetFavoriteFolderForEmployeeGroupAsync(request);
        }

        /// <summary>
        /// Async form that puts both ids into a fresh request. The awaited response carries
        /// GetFavoriteFolderForEmployeeGroupResult.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetFavoriteFolderForEmployeeGroupResponse> GetFavoriteFolderForEmployeeGroupAsync(string userId, string employeeGroupId)
        {
            CalraTec.GetFavoriteFolderForEmployeeGroupRequest inValue = new CalraTec.GetFavoriteFolderForEmployeeGroupRequest();
            inValue.userId = userId;
            inValue.employeeGroupId = employeeGroupId;
            return ((CalraTec.ILNetworkService)(this)).GetFavoriteFolderForEmployeeGroupAsync(inValue);
        }

        /// <summary>
        /// Workplace-keyed counterpart of the employee-group favorite lookup, which passes its
        /// request through unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceResponse CalraTec.ILNetworkService.GetFavoriteFolderForEmployeeGroupByWorkplace(CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceRequest request)
        {
            return base.Channel.GetFavoriteFolderForEmployeeGroupByWorkplace(request);
        }

        /// <summary>
        /// Uses workpplaceId and employeeGroupId and returns one FavoriteFolderInfo, the same type
        /// as the user-keyed lookup.
        /// </summary>
        public CalraTec.FavoriteFolderInfo GetFavoriteFolderForEmployeeGroupByWorkplace(string workpplaceId, string employeeGroupId)
        {
            CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceRequest inValue = new CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceRequest();
            inValue.workpplaceId = workpplaceId;
            inValue.employeeGroupId = employeeGroupId;
            CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceResponse retVal = ((CalraTec.ILNetworkService)(this)).GetFavoriteFolderForEmployeeGroupByWorkplace(inValue);
            return retVal.GetFavoriteFolderForEmployeeGroupByWorkplaceResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceResponse> CalraTec.ILNetworkService.GetFavoriteFolderForEmployeeGroupByWorkplaceAsync(CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceRequest request)
        {
            return base.Channel.GetFavoriteFolderForEmployeeGroupByWorkplaceAsync(request);
        }

        public System.Threading.Tasks.Task<CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceResponse> GetFavoriteFolderForEmployeeGroupByWorkplaceAsync(string workpplaceId, string employeeGroupId)
        {
            CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceRequest inValue = new CalraTec.GetFavoriteFolderForEmployeeGroupByWorkplaceRequest();
            inValue.workpplaceId = workpplaceId;
            inValue.employeeGroupId = employeeGroupId;
            return ((CalraTec.ILNetworkService)(this)).GetFavoriteFolderForEmployeeGroupByWorkplaceAsync(inValue);
        }

        /// <summary>
        /// Request-level member for listing user passes. The wrapper below sets no fields on the
        /// request it builds for this member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetUserPassesResponse CalraTec.ILNetworkService.GetUserPasses(CalraTec.GetUserPassesRequest request)
        {
            return base.Channel.GetUserPasses(request);
        }

        /// <summary>
        /// Takes no arguments but still sends a GetUserPassesRequest, because each operation here
        /// is invoked with a request message even when that message is empty. It returns slim pass
        /// records, while LoadUserPass returns UserPassFullData for a given id.
        /// </summary>
        public CalraTec.UserPassSlimData[] GetUserPasses()
        {
            // The request is created but never populated, because this wrapper offers no filtering
            // arguments.
            CalraTec.GetUserPassesRequest inValue = new CalraTec.GetUserPassesRequest();
            CalraTec.GetUserPassesResponse retVal = ((CalraTec.ILNetworkService)(this)).GetUserPasses(inValue);
            return retVal.GetUserPassesResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetUserPassesResponse> CalraTec.ILNetworkService.GetUserPassesAsync(CalraTec.GetUserPassesRequest request)
        {
            return base.Channel.GetUserPassesAsync(request);
        }

        /// <summary>
        /// Async listing of user passes. Read GetUserPassesResult from the awaited response to get
        /// the slim array.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetUserPassesResponse> GetUserPassesAsync()
        {
            CalraTec.GetUserPassesRequest inValue = new CalraTec.GetUserPassesRequest();
            return ((CalraTec.ILNetworkService)(this)).GetUserPassesAsync(inValue);
        }

        /// <summary>
        /// Request-level member that loads one pass by passing the message straight to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.LoadUserPassResponse CalraTec.ILNetworkService.LoadUserPass(CalraTec.LoadUserPassRequest request)
        {
            return base.Channel.LoadUserPass(request);
        }

        /// <summary>
        /// Sends a single id and returns UserPassFullData, a different type from the
        /// UserPassSlimData items that GetUserPasses returns.
        /// </summary>
        public CalraTec.UserPassFullData LoadUserPass(string id)
        {
            CalraTec.LoadUserPassRequest inValue = new CalraTec.LoadUserPassRequest();
            inValue.id = id;
            CalraTec.LoadUserPassResponse retVal = ((CalraTec.ILNetworkService)(this)).LoadUserPass(inValue);
            return retVal.LoadUserPassResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.LoadUserPassResponse> CalraTec.ILNetworkService.LoadUserPassAsync(CalraTec.LoadUserPassRequest request)
        {
            return base.Channel.LoadUserPassAsync(request);
        }

        /// <summary>
        /// Async load of one pass by id. The response wraps the full data in LoadUserPassResult.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.LoadUserPassResponse> LoadUserPassAsync(string id)
        {
            CalraTec.LoadUserPassRequest inValue = new CalraTec.LoadUserPassRequest();
            inValue.id = id;
            return ((CalraTec.ILNetworkService)(this)).LoadUserPassAsync(inValue);
        }

        /// <summary>
        /// Request-level member for the reaction list. Like GetUserPasses, its wrapper sends an
        /// empty request.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetReactionsResponse CalraTec.ILNetworkService.GetReactions(CalraTec.GetReactionsRequest request)
        {
            return base.Channel.GetReactions(request);
        }

        /// <summary>
        /// Returns ReactionSlimInfo items. GetReactionFullInfo returns ReactionFullInfo for one id,
        /// and the per-action lookups further down each take their own id.
        /// </summary>
        public CalraTec.ReactionSlimInfo[] GetReactions()
        {
            CalraTec.GetReactionsRequest inValue = new CalraTec.GetReactionsRequest();
            CalraTec.GetReactionsResponse retVal = ((CalraTec.ILNetworkService)(this)).GetReactions(inValue);
            return retVal.GetReactionsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetReactionsResponse> CalraTec.ILNetworkService.GetReactionsAsync(CalraTec.GetReactionsRequest request)
        {
            return base.Channel.GetReactionsAsync(request);
        }

        /// <summary>
        /// Async reaction listing. GetReactionsResult on the awaited response holds the array.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetReactionsResponse> GetReactionsAsync()
        {
            CalraTec.GetReactionsRequest inValue = new CalraTec.GetReactionsRequest();
            return ((CalraTec.ILNetworkService)(this)).GetReactionsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetReactionFullInfoResponse CalraTec.ILNetworkService.GetReactionFullInfo(CalraTec.GetReactionFullInfoRequest request)
        {
            return base.Channel.GetReactionFullInfo(request);
        }

        /// <summary>
        /// Fetches ReactionFullInfo for one id. The id is forwarded without validation, so an
        /// unknown or empty id gets no special handling here.
        /// </summary>
        public CalraTec.ReactionFullInfo GetReactionFullInfo(string id)
        {
            CalraTec.GetReactionFullInfoRequest inValue = new CalraTec.GetReactionFullInfoRequest();
            inValue.id = id;
            CalraTec.GetReactionFullInfoResponse retVal = ((CalraTec.ILNetworkService)(this)).GetReactionFullInfo(inValue);
            return retVal.GetReactionFullInfoResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetReactionFullInfoResponse> CalraTec.ILNetworkService.GetReactionFullInfoAsync(CalraTec.GetReactionFullInfoRequest request)
        {
            return base.Channel.GetReactionFullInfoAsync(request);
        }

        public System.Threading.Tasks.Task<CalraTec.GetReactionFullInfoResponse> GetReactionFullInfoAsync(string id)
        {
            CalraTec.GetReactionFullInfoRequest inValue = new CalraTec.GetReactionFullInfoRequest();
            inValue.id = id;
            return ((CalraTec.ILNetworkService)(this)).GetReactionFullInfoAsync(inValue);
        }

        /// <summary>
        /// Request-level member that returns the employees bound to a reaction action.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetEmployeesOfReactionActionResponse CalraTec.ILNetworkService.GetEmployeesOfReactionAction(CalraTec.GetEmployeesOfReactionActionRequest request)
        {
            return base.Channel.GetEmployeesOfReactionAction(request);
        }

        /// <summary>
        /// Returns a plain string array keyed by actionId. The strings are passed back exactly as
        /// received, with no parsing or conversion on this side.
        /// </summary>
        public string[] GetEmployeesOfReactionAction(string actionId)
        {
            CalraTec.GetEmployeesOfReactionActionRequest inValue = new CalraTec.GetEmployeesOfReactionActionRequest();
            inValue.actionId = actionId;
            CalraTec.GetEmployeesOfReactionActionResponse retVal = ((CalraTec.ILNetworkService)(this)).GetEmployeesOfReactionAction(inValue);
            return retVal.GetEmployeesOfReactionActionResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetEmployeesOfReactionActionResponse> CalraTec.ILNetworkService.GetEmployeesOfReactionActionAsync(CalraTec.GetEmployeesOfReactionActionRequest request)
        {
            return base.Channel.GetEmployeesOfReactionActionAsync(request);
        }

        public System.Threading.Tasks.Task<CalraTec.GetEmployeesOfReactionActionResponse> GetEmployeesOfReactionActionAsync(string actionId)
        {
            CalraTec.GetEmployeesOfReactionActionRequest inValue = new CalraTec.GetEmployeesOfReactionActionRequest();
            inValue.actionId = actionId;
            return ((CalraTec.ILNetworkService)(this)).GetEmployeesOfReactionActionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetEmployeeGroupsOfReactionActionResponse CalraTec.ILNetworkService.GetEmployeeGroupsOfReactionAction(CalraTec.GetEmployeeGroupsOfReactionActionRequest request)
        {
            return base.Channel.GetEmployeeGroupsOfReactionAction(request);
        }

        /// <summary>
        /// Employee-group counterpart of GetEmployeesOfReactionAction, with the same actionId input
        /// and string array output. The two calls are separate round trips, so fetching both costs
        /// two requests.
        /// </summary>
        public string[] GetEmployeeGroupsOfReactionAction(string actionId)
        {
            CalraTec.GetEmployeeGroupsOfReactionActionRequest inValue = new CalraTec.GetEmployeeGroupsOfReactionActionRequest();
            inValue.actionId = actionId;
            CalraTec.GetEmployeeGroupsOfReactionActionResponse retVal = ((CalraTec.ILNetworkService)(this)).GetEmployeeGroupsOfReactionAction(inValue);
            return retVal.GetEmployeeGroupsOfReactionActionResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetEmployeeGroupsOfReactionActionResponse> CalraTec.ILNetworkService.GetEmployeeGroupsOfReactionActionAsync(CalraTec.GetEmployeeGroupsOfReactionActionRequest request)
        {
            return base.Channel.GetEmployeeGroupsOfReactionActionAsync(request);
        }

        public System.Threading.Tasks.Task<CalraTec.GetEmployeeGroupsOfReactionActionResponse> GetEmployeeGroupsOfReactionActionAsync(string actionId)
        {
            CalraTec.GetEmployeeGroupsOfReactionActionRequest inValue = new CalraTec.GetEmployeeGroupsOfReactionActionRequest();
            inValue.actionId = actionId;
            return ((CalraTec.ILNetworkService)(this)).GetEmployeeGroupsOfReactionActionAsync(inValue);
        }

        /// <summary>
        /// Request-level member for the SMS action details of a reaction.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetReactionSendSMSActionResponse CalraTec.ILNetworkService.GetReactionSendSMSAction(CalraTec.GetReactionSendSMSActionRequest request)
        {
            return base.Channel.GetReactionSendSMSAction(request);
        }

        /// <summary>
        /// The SMS, email, program and video action lookups share this shape: one id in, one
        /// type-specific slim info object out. They differ only in their request and result types.
        /// </summary>
        public CalraTec.ReactionSendSMSActionSlimInfo GetReactionSendSMSAction(string id)
        {
            CalraTec.GetReactionSendSMSActionRequest inValue = new CalraTec.GetReactionSendSMSActionRequest();
            inValue.id = id;
            CalraTec.GetReactionSendSMSActionResponse retVal = ((CalraTec.ILNetworkService)(this)).GetReactionSendSMSAction(inValue);
            return retVal.GetReactionSendSMSActionResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetReactionSendSMSActionResponse> CalraTec.ILNetworkService.GetReactionSendSMSActionAsync(CalraTec.GetReactionSendSMSActionRequest request)
        {
            return base.Channel.GetReactionSendSMSActionAsync(request);
        }

        public System.Threading.Tasks.Task<CalraTec.GetReactionSendSMSActionResponse> GetReactionSendSMSActionAsync(string id)
        {
            CalraTec.GetReactionSendSMSActionRequest inValue = new CalraTec.GetReactionSendSMSActionRequest();
            inValue.id = id;
            return ((CalraTec.ILNetworkService)(this)).GetReactionSendSMSActionAsync(inValue);
        }

        /// <summary>
        /// Email-action request member, forwarded unchanged to the channel like the other action
        /// lookups.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetReactionSendEmailActionResponse CalraTec.ILNetworkService.GetReactionSendEmailAction(CalraTec.GetReactionSendEmailActionRequest request)
        {
            return base.Channel.GetReactionSendEmailAction(request);
        }

        /// <summary>
        /// Returns ReactionSendEmailActionSlimInfo. Nothing on this side checks whether the id
        /// belongs to an action of that kind.
        /// </summary>
        public CalraTec.ReactionSendEmailActionSlimInfo GetReactionSendEmailAction(string id)
        {
            CalraTec.GetReactionSendEmailActionRequest inValue = new CalraTec.GetReactionSendEmailActionRequest();
            inValue.id = id;
            CalraTec.GetReactionSendEmailActionResponse retVal = ((CalraTec.ILNetworkService)(this)).GetReactionSendEmailAction(inValue);
            return retVal.GetReactionSendEmailActionResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetReactionSendEmailActionResponse> CalraTec.ILNetworkService.GetReactionSendEmailActionAsync(CalraTec.GetReactionSendEmailActionRequest request)
        {
            return base.Channel.GetReactionSendEmailActionAsync(request);
        }

        public System.Threading.Tasks.Task<CalraTec.GetReactionSendEmailActionResponse> GetReactionSendEmailActionAsync(string id)
        {
            CalraTec.GetReactionSendEmailActionRequest inValue = new CalraTec.GetReactionSendEmailActionRequest();
            inValue.id = id;
            return ((CalraTec.ILNetworkService)(this)).GetReactionSendEmailActionAsync(inValue);
        }

        /// <summary>
        /// Request-level member for the execute-program action of a reaction.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetReactionExecuteProgramActionResponse CalraTec.ILNetworkService.GetReactionExecuteProgramAction(CalraTec.GetReactionExecuteProgramActionRequest request)
        {
            return base.Channel.GetReactionExecuteProgramAction(request);
        }

        /// <summary>
        /// Returns ReactionExecuteProgramActionSlimInfo for the given id, exactly as deserialized
        /// from the response.
        /// </summary>
        public CalraTec.ReactionExecuteProgramActionSlimInfo GetReactionExecuteProgramAction(string id)
        {
            CalraTec.GetReactionExecuteProgramActionRequest inValue = new CalraTec.GetReactionExecuteProgramActionRequest();
            inValue.id = id;
            CalraTec.GetReactionExecuteProgramActionResponse retVal = ((CalraTec.ILNetworkService)(this)).GetReactionExecuteProgramAction(inValue);
            return retVal.GetReactionExecuteProgramActionResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetReactionExecuteProgramActionResponse> CalraTec.ILNetworkService.GetReactionExecuteProgramActionAsync(CalraTec.GetReactionExecuteProgramActionRequest request)
        {
            return base.Channel.GetReactionExecuteProgramActionAsync(request);
        }

        public System.Threading.Tasks.Task<CalraTec.GetReactionExecuteProgramActionResponse> GetReactionExecuteProgramActionAsync(string id)
        {
            CalraTec.GetReactionExecuteProgramActionRequest inValue = new CalraTec.GetReactionExecuteProgramActionRequest();
            inValue.id = id;
            return ((CalraTec.ILNetworkService)(this)).GetReactionExecuteProgramActionAsync(inValue);
        }

        /// <summary>
        /// Request-level member for the record-video action of a reaction.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetReactionRecordVideoActionResponse CalraTec.ILNetworkService.GetReactionRecordVideoAction(CalraTec.GetReactionRecordVideoActionRequest request)
        {
            return base.Channel.GetReactionRecordVideoAction(request);
        }

        /// <summary>
        /// Last of the action lookups; it returns ReactionRecordVideoActionSlimInfo from the
        /// response field.
        /// </summary>
        public CalraTec.ReactionRecordVideoActionSlimInfo GetReactionRecordVideoAction(string id)
        {
            CalraTec.GetReactionRecordVideoActionRequest inValue = new CalraTec.GetReactionRecordVideoActionRequest();
            inValue.id = id;
            CalraTec.GetReactionRecordVideoActionResponse retVal = ((CalraTec.ILNetworkService)(this)).GetReactionRecordVideoAction(inValue);
            return retVal.GetReactionRecordVideoActionResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetReactionRecordVideoActionResponse> CalraTec.ILNetworkService.GetReactionRecordVideoActionAsync(CalraTec.GetReactionRecordVideoActionRequest request)
        {
            return base.Channel.GetReactionRecordVideoActionAsync(request);
        }

        public System.Threading.Tasks.Task<CalraTec.GetReactionRecordVideoActionResponse> GetReactionRecordVideoActionAsync(string id)
        {
            CalraTec.GetReactionRecordVideoActionRequest inValue = new CalraTec.GetReactionRecordVideoActionRequest();
            inValue.id = id;
            return ((CalraTec.ILNetworkService)(this)).GetReactionRecordVideoActionAsync(inValue);
        }

        /// <summary>
        /// Request-level member that lists reports, forwarded unchanged to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetReportsResponse CalraTec.ILNetworkService.GetReports(CalraTec.GetReportsRequest request)
        {
            return base.Channel.GetReports(request);
        }

        /// <summary>
        /// Filters by reportIdentity, a string sent as given, and returns an array of
        /// ReportSlimInfo. The parameter lookups below take a reportId or id instead.
        /// </summary>
        public CalraTec.ReportSlimInfo[] GetReports(string reportIdentity)
        {
            CalraTec.GetReportsRequest inValue = new CalraTec.GetReportsRequest();
            inValue.reportIdentity = reportIdentity;
            CalraTec.GetReportsResponse retVal = ((CalraTec.ILNetworkService)(this)).GetReports(inValue);
            return retVal.GetReportsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetReportsResponse> CalraTec.ILNetworkService.GetReportsAsync(CalraTec.GetReportsRequest request)
        {
            return base.Channel.GetReportsAsync(request);
        }

        /// <summary>
        /// Async report listing. GetReportsResult on the awaited response holds the array.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetReportsResponse> GetReportsAsync(string reportIdentity)
        {
            CalraTec.GetReportsRequest inValue = new CalraTec.GetReportsRequest();
            inValue.reportIdentity = reportIdentity;
            return ((CalraTec.ILNetworkService)(this)).GetReportsAsync(inValue);
        }

        /// <summary>
        /// Request-level member for the drivers attached to a report's parameters.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetDriversOfReportParametersResponse CalraTec.ILNetworkService.GetDriversOfReportParameters(CalraTec.GetDriversOfReportParametersRequest request)
        {
            return base.Channel.GetDriversOfReportParameters(request);
        }

        /// <summary>
        /// Returns a string array for one reportId; no conversion into richer objects happens here.
        /// </summary>
        public string[] GetDriversOfReportParameters(string reportId)
        {
            CalraTec.GetDriversOfReportParametersRequest inValue = new CalraTec.GetDriversOfReportParametersRequest();
            inValue.reportId = reportId;
            CalraTec.GetDriversOfReportParametersResponse retVal = ((CalraTec.ILNetworkService)(this)).GetDriversOfReportParameters(inValue);
            return retVal.GetDriversOfReportParametersResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetDriversOfReportParametersResponse> CalraTec.ILNetworkService.GetDriversOfReportParametersAsync(CalraTec.GetDriversOfReportParametersRequest request)
        {
            return base.Channel.GetDriversOfReportParametersAsync(request);
        }

        public System.Threading.Tasks.Task<CalraTec.GetDriversOfReportParametersResponse> GetDriversOfReportParametersAsync(string reportId)
        {
            CalraTec.GetDriversOfReportParametersRequest inValue = new CalraTec.GetDriversOfReportParametersRequest();
            inValue.reportId = reportId;
            return ((CalraTec.ILNetworkService)(this)).GetDriversOfReportParametersAsync(inValue);
        }

        /// <summary>
        /// Request-level member for the log-message subtypes of a report's parameters.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetLogMessageSubtypesOfReportParametersResponse CalraTec.ILNetworkService.GetLogMessageSubtypesOfReportParameters(CalraTec.GetLogMessageSubtypesOfReportParametersRequest request)
        {
            return base.Channel.GetLogMessageSubtypesOfReportParameters(request);
        }

        /// <summary>
        /// Takes a parameter named id rather than reportId like its neighbours, and returns typed
        /// LogMsgSubType values instead of strings.
        /// </summary>
        public CalraTec.LogMsgSubType[] GetLogMessageSubtypesOfReportParameters(string id)
        {
            CalraTec.GetLogMessageSubtypesOfReportParametersRequest inValue = new CalraTec.GetLogMessageSubtypesOfReportParametersRequest();
            inValue.id = id;
            CalraTec.GetLogMessageSubtypesOfReportParametersResponse retVal = ((CalraTec.ILNetworkService)(this)).GetLogMessageSubtypesOfReportParameters(inValue);
            return retVal.GetLogMessageSubtypesOfReportParametersResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetLogMessageSubtypesOfReportParametersResponse> CalraTec.ILNetworkService.GetLogMessageSubtypesOfReportParametersAsync(CalraTec.GetLogMessageSubtypesOfReportParametersRequest request)
        {
            return base.Channel.GetLogMessageSubtypesOfReportParametersAsync(request);
        }

        public System.Threading.Tasks.Task<CalraTec.GetLogMessageSubtypesOfReportParametersResponse> GetLogMessageSubtypesOfReportParametersAsync(string id)
        {
            CalraTec.GetLogMessageSubtypesOfReportParametersRequest inValue = new CalraTec.GetLogMessageSubtypesOfReportParametersRequest();
            inValue.id = id;
            return ((CalraTec.ILNetworkService)(this)).GetLogMessageSubtypesOfReportParametersAsync(inValue);
        }

        /// <summary>
        /// Request-level member for the employees of a report's parameters.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetEmployeesOfReportParametersResponse CalraTec.ILNetworkService.GetEmployeesOfReportParameters(CalraTec.GetEmployeesOfReportParametersRequest request)
        {
            return base.Channel.GetEmployeesOfReportParameters(request);
        }

        /// <summary>
        /// Adds an isShowRemoved flag alongside reportId. The flag is copied into the request
        /// verbatim, and this wrapper gives it no meaning of its own.
        /// </summary>
        public string[] GetEmployeesOfReportParameters(string reportId, bool isShowRemoved)
        {
            CalraTec.GetEmployeesOfReportParametersRequest inValue = new CalraTec.GetEmployeesOfReportParametersRequest();
            inValue.reportId = reportId;
            inValue.isShowRemoved = isShowRemoved;
            CalraTec.GetEmployeesOfReportParametersResponse retVal = ((CalraTec.ILNetworkService)(this)).GetEmployeesOfReportParameters(inValue);
            // Returns the string array field of the response. Like the other synchronous wrappers,
            // it blocks the calling thread until the reply or an exception arrives.
            return retVal.GetEmployeesOfReportParametersResult;
        }
    }
}
