namespace CalraTec {
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<ILNetworkConfigurationService>, ILNetworkConfigurationService {
        
        public System.Threading.Tasks.Task<SetEmployeeGroupToFavoriteFolderResponse> SetEmployeeGroupToFavoriteFolderAsync(string userId, string employeeGroupID, string favoriteFolderID, string name, string path) {
            SetEmployeeGroupToFavoriteFolderRequest inValue = new SetEmployeeGroupToFavoriteFolderRequest();
            inValue.userId = userId;
            inValue.employeeGroupID = employeeGroupID;
            inValue.favoriteFolderID = favoriteFolderID;
            inValue.name = name;
            inValue.path = path;
            return ((ILNetworkConfigurationService)(this)).SetEmployeeGroupToFavoriteFolderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetEmployeeGroupToFavoriteFolderByWorkplaceResponse ILNetworkConfigurationService.SetEmployeeGroupToFavoriteFolderByWorkplace(SetEmployeeGroupToFavoriteFolderByWorkplaceRequest request) {
            return base.Channel.SetEmployeeGroupToFavoriteFolderByWorkplace(request);
        }
        
        public void SetEmployeeGroupToFavoriteFolderByWorkplace(string workplaceId, string employeeGroupID, string favoriteFolderID, string name, string path) {
            SetEmployeeGroupToFavoriteFolderByWorkplaceRequest inValue = new SetEmployeeGroupToFavoriteFolderByWorkplaceRequest();
            inValue.workplaceId = workplaceId;
            inValue.employeeGroupID = employeeGroupID;
            inValue.favoriteFolderID = favoriteFolderID;
            inValue.name = name;
            inValue.path = path;
            ((ILNetworkConfigurationService)(this)).SetEmployeeGroupToFavoriteFolderByWorkplace(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetEmployeeGroupToFavoriteFolderByWorkplaceResponse> ILNetworkConfigurationService.SetEmployeeGroupToFavoriteFolderByWorkplaceAsync(SetEmployeeGroupToFavoriteFolderByWorkplaceRequest request) {
            return base.Channel.SetEmployeeGroupToFavoriteFolderByWorkplaceAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetEmployeeGroupToFavoriteFolderByWorkplaceResponse> SetEmployeeGroupToFavoriteFolderByWorkplaceAsync(string workplaceId, string employeeGroupID, string favoriteFolderID, string name, string path) {
            SetEmployeeGroupToFavoriteFolderByWorkplaceRequest inValue = new SetEmployeeGroupToFavoriteFolderByWorkplaceRequest();
            inValue.workplaceId = workplaceId;
            inValue.employeeGroupID = employeeGroupID;
            inValue.favoriteFolderID = favoriteFolderID;
            inValue.name = name;
            inValue.path = path;
            return ((ILNetworkConfigurationService)(this)).SetEmployeeGroupToFavoriteFolderByWorkplaceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddTagResponse ILNetworkConfigurationService.AddTag(AddTagRequest request) {
            return base.Channel.AddTag(request);
        }
        
        public string AddTag(TagSaveData data) {
            AddTagRequest inValue = new AddTagRequest();
            inValue.data = data;
            AddTagResponse retVal = ((ILNetworkConfigurationService)(this)).AddTag(inValue);
            return retVal.AddTagResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddTagResponse> ILNetworkConfigurationService.AddTagAsync(AddTagRequest request) {
            return base.Channel.AddTagAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddTagResponse> AddTagAsync(TagSaveData data) {
            AddTagRequest inValue = new AddTagRequest();
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).AddTagAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveTagResponse ILNetworkConfigurationService.SaveTag(SaveTagRequest request) {
            return base.Channel.SaveTag(request);
        }
        
        public void SaveTag(string id, TagSaveData data) {
            SaveTagRequest inValue = new SaveTagRequest();
            inValue.id = id;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SaveTag(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveTagResponse> ILNetworkConfigurationService.SaveTagAsync(SaveTagRequest request) {
            return base.Channel.SaveTagAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveTagResponse> SaveTagAsync(string id, TagSaveData data) {
            SaveTagRequest inValue = new SaveTagRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveTagAsync(inValue);
        }
        
        public void RemoveTag(string id) {
            base.Channel.RemoveTag(id);
        }
        
        public System.Threading.Tasks.Task RemoveTagAsync(string id) {
            return base.Channel.RemoveTagAsync(id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddFilterTagResponse ILNetworkConfigurationService.AddFilterTag(AddFilterTagRequest request) {
            return base.Channel.AddFilterTag(request);
        }
        
        public string AddFilterTag(FilterTagSaveData data) {
            AddFilterTagRequest inValue = new AddFilterTagRequest();
            inValue.data = data;
            AddFilterTagResponse retVal = ((ILNetworkConfigurationService)(this)).AddFilterTag(inValue);
            return retVal.AddFilterTagResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddFilterTagResponse> ILNetworkConfigurationService.AddFilterTagAsync(AddFilterTagRequest request) {
            return base.Channel.AddFilterTagAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddFilterTagResponse> AddFilterTagAsync(FilterTagSaveData data) {
            AddFilterTagRequest inValue = new AddFilterTagRequest();
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).AddFilterTagAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveFilterTagResponse ILNetworkConfigurationService.SaveFilterTag(SaveFilterTagRequest request) {
            return base.Channel.SaveFilterTag(request);
        }
        
        public void SaveFilterTag(string id, FilterTagSaveData data) {
            SaveFilterTagRequest inValue = new SaveFilterTagRequest();
            inValue.id = id;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SaveFilterTag(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveFilterTagResponse> ILNetworkConfigurationService.SaveFilterTagAsync(SaveFilterTagRequest request) {
            return base.Channel.SaveFilterTagAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveFilterTagResponse> SaveFilterTagAsync(string id, FilterTagSaveData data) {
            SaveFilterTagRequest inValue = new SaveFilterTagRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveFilterTagAsync(inValue);
        }
        
        public void RemoveFilterTag(string id) {
            base.Channel.RemoveFilterTag(id);
        }
        
        public System.Threading.Tasks.Task RemoveFilterTagAsync(string id) {
            return base.Channel.RemoveFilterTagAsync(id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUserPassResponse ILNetworkConfigurationService.AddUserPass(AddUserPassRequest request) {
            return base.Channel.AddUserPass(request);
        }
        
        public string AddUserPass(UserPassSlimSaveData data) {
            AddUserPassRequest inValue = new AddUserPassRequest();
            inValue.data = data;
            AddUserPassResponse retVal = ((ILNetworkConfigurationService)(this)).AddUserPass(inValue);
            return retVal.AddUserPassResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddUserPassResponse> ILNetworkConfigurationService.AddUserPassAsync(AddUserPassRequest request) {
            return base.Channel.AddUserPassAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddUserPassResponse> AddUserPassAsync(UserPassSlimSaveData data) {
            AddUserPassRequest inValue = new AddUserPassRequest();
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).AddUserPassAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveUserPassResponse ILNetworkConfigurationService.SaveUserPass(SaveUserPassRequest request) {
            return base.Channel.SaveUserPass(request);
        }
        
        public void SaveUserPass(string id, UserPassSlimSaveData data) {
            SaveUserPassRequest inValue = new SaveUserPassRequest();
            inValue.id = id;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SaveUserPass(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveUserPassResponse> ILNetworkConfigurationService.SaveUserPassAsync(SaveUserPassRequest request) {
            return base.Channel.SaveUserPassAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveUserPassResponse> SaveUserPassAsync(string id, UserPassSlimSaveData data) {
            SaveUserPassRequest inValue = new SaveUserPassRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveUserPassAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveUserPassFullResponse ILNetworkConfigurationService.SaveUserPassFull(SaveUserPassFullRequest request) {
            return base.Channel.SaveUserPassFull(request);
        }
        
        public void SaveUserPassFull(string id, UserPassFullSaveData data) {
            SaveUserPassFullRequest inValue = new SaveUserPassFullRequest();
            inValue.id = id;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SaveUserPassFull(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveUserPassFullResponse> ILNetworkConfigurationService.SaveUserPassFullAsync(SaveUserPassFullRequest request) {
            return base.Channel.SaveUserPassFullAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveUserPassFullResponse> SaveUserPassFullAsync(string id, UserPassFullSaveData data) {
            SaveUserPassFullRequest inValue = new SaveUserPassFullRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveUserPassFullAsync(inValue);
        }
        
        public void RemoveUserPass(string id) {
            base.Channel.RemoveUserPass(id);
        }
        
        public System.Threading.Tasks.Task RemoveUserPassAsync(string id) {
            return base.Channel.RemoveUserPassAsync(id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetUserPassEditorResponse ILNetworkConfigurationService.SetUserPassEditor(SetUserPassEditorRequest request) {
            return base.Channel.SetUserPassEditor(request);
        }
        
        public string SetUserPassEditor(string passID, UserPassEditorData data) {
            SetUserPassEditorRequest inValue = new SetUserPassEditorRequest();
            inValue.passID = passID;
            inValue.data = data;
            SetUserPassEditorResponse retVal = ((ILNetworkConfigurationService)(this)).SetUserPassEditor(inValue);
            return retVal.SetUserPassEditorResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetUserPassEditorResponse> ILNetworkConfigurationService.SetUserPassEditorAsync(SetUserPassEditorRequest request) {
            return base.Channel.SetUserPassEditorAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetUserPassEditorResponse> SetUserPassEditorAsync(string passID, UserPassEditorData data) {
            SetUserPassEditorRequest inValue = new SetUserPassEditorRequest();
            inValue.passID = passID;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SetUserPassEditorAsync(inValue);
        }
        
        public void RemoveUserPassEditor(string id) {
            base.Channel.RemoveUserPassEditor(id);
        }
        
        public System.Threading.Tasks.Task RemoveUserPassEditorAsync(string id) {
            return base.Channel.RemoveUserPassEditorAsync(id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddReactionResponse ILNetworkConfigurationService.AddReaction(AddReactionRequest request) {
            return base.Channel.AddReaction(request);
        }
        
        public string AddReaction(ReactionSaveData data) {
            AddReactionRequest inValue = new AddReactionRequest();
            inValue.data = data;
            AddReactionResponse retVal = ((ILNetworkConfigurationService)(this)).AddReaction(inValue);
            return retVal.AddReactionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddReactionResponse> ILNetworkConfigurationService.AddReactionAsync(AddReactionRequest request) {
            return base.Channel.AddReactionAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddReactionResponse> AddReactionAsync(ReactionSaveData data) {
            AddReactionRequest inValue = new AddReactionRequest();
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).AddReactionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveReactionResponse ILNetworkConfigurationService.SaveReaction(SaveReactionRequest request) {
            return base.Channel.SaveReaction(request);
        }
        
        public void SaveReaction(string id, ReactionSaveData data) {
            SaveReactionRequest inValue = new SaveReactionRequest();
            inValue.id = id;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SaveReaction(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveReactionResponse> ILNetworkConfigurationService.SaveReactionAsync(SaveReactionRequest request) {
            return base.Channel.SaveReactionAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveReactionResponse> SaveReactionAsync(string id, ReactionSaveData data) {
            SaveReactionRequest inValue = new SaveReactionRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveReactionAsync(inValue);
        }
        
        public void RemoveReaction(string id) {
            base.Channel.RemoveReaction(id);
        }
        
        public System.Threading.Tasks.Task RemoveReactionAsync(string id) {
            return base.Channel.RemoveReactionAsync(id);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddReactionActionResponse ILNetworkConfigurationService.AddReactionAction(AddReactionActionRequest request) {
            return base.Channel.AddReactionAction(request);
        }
        
        public string AddReactionAction(string reactionId, ReactionActionType actionType, ReactionActionSaveData data) {
            AddReactionActionRequest inValue = new AddReactionActionRequest();
            inValue.reactionId = reactionId;
            inValue.actionType = actionType;
            inValue.data = data;
            AddReactionActionResponse retVal = ((ILNetworkConfigurationService)(this)).AddReactionAction(inValue);
            return retVal.AddReactionActionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddReactionActionResponse> ILNetworkConfigurationService.AddReactionActionAsync(AddReactionActionRequest request) {
            return base.Channel.AddReactionActionAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddReactionActionResponse> AddReactionActionAsync(string reactionId, ReactionActionType actionType, ReactionActionSaveData data) {
            AddReactionActionRequest inValue = new AddReactionActionRequest();
            inValue.reactionId = reactionId;
            inValue.actionType = actionType;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).AddReactionActionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveReactionActionCommonDataResponse ILNetworkConfigurationService.SaveReactionActionCommonData(SaveReactionActionCommonDataRequest request) {
            return base.Channel.SaveReactionActionCommonData(request);
        }
        
        public void SaveReactionActionCommonData(string id, ReactionActionSaveData data) {
            SaveReactionActionCommonDataRequest inValue = new SaveReactionActionCommonDataRequest();
            inValue.id = id;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SaveReactionActionCommonData(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveReactionActionCommonDataResponse> ILNetworkConfigurationService.SaveReactionActionCommonDataAsync(SaveReactionActionCommonDataRequest request) {
            return base.Channel.SaveReactionActionCommonDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveReactionActionCommonDataResponse> SaveReactionActionCommonDataAsync(string id, ReactionActionSaveData data) {
            SaveReactionActionCommonDataRequest inValue = new SaveReactionActionCommonDataRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveReactionActionCommonDataAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveReactionActionsResponse ILNetworkConfigurationService.RemoveReactionActions(RemoveReactionActionsRequest request) {
            return base.Channel.RemoveReactionActions(request);
        }
        
        public void RemoveReactionActions(string[] actionIds) {
            RemoveReactionActionsRequest inValue = new RemoveReactionActionsRequest();
            inValue.actionIds = actionIds;
            ((ILNetworkConfigurationService)(this)).RemoveReactionActions(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveReactionActionsResponse> ILNetworkConfigurationService.RemoveReactionActionsAsync(RemoveReactionActionsRequest request) {
            return base.Channel.RemoveReactionActionsAsync(request);
        }
        
        public System.Threading.Tasks.Task<RemoveReactionActionsResponse> RemoveReactionActionsAsync(string[] actionIds) {
            RemoveReactionActionsRequest inValue = new RemoveReactionActionsRequest();
            inValue.actionIds = actionIds;
            return ((ILNetworkConfigurationService)(this)).RemoveReactionActionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmployeesToReactionActionResponse ILNetworkConfigurationService.AddEmployeesToReactionAction(AddEmployeesToReactionActionRequest request) {
            return base.Channel.AddEmployeesToReactionAction(request);
        }
        
        public void AddEmployeesToReactionAction(string actionId, string[] employeeIds) {
            AddEmployeesToReactionActionRequest inValue = new AddEmployeesToReactionActionRequest();
            inValue.actionId = actionId;
            inValue.employeeIds = employeeIds;
            ((ILNetworkConfigurationService)(this)).AddEmployeesToReactionAction(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmployeesToReactionActionResponse> ILNetworkConfigurationService.AddEmployeesToReactionActionAsync(AddEmployeesToReactionActionRequest request) {
            return base.Channel.AddEmployeesToReactionActionAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddEmployeesToReactionActionResponse> AddEmployeesToReactionActionAsync(string actionId, string[] employeeIds) {
            AddEmployeesToReactionActionRequest inValue = new AddEmployeesToReactionActionRequest();
            inValue.actionId = actionId;
            inValue.employeeIds = employeeIds;
            return ((ILNetworkConfigurationService)(this)).AddEmployeesToReactionActionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveEmployeesFromReactionActionResponse ILNetworkConfigurationService.RemoveEmployeesFromReactionAction(RemoveEmployeesFromReactionActionRequest request) {
            return base.Channel.RemoveEmployeesFromReactionAction(request);
        }
        
        public void RemoveEmployeesFromReactionAction(string actionId, string[] employeeIds) {
            RemoveEmployeesFromReactionActionRequest inValue = new RemoveEmployeesFromReactionActionRequest();
            inValue.actionId = actionId;
            inValue.employeeIds = employeeIds;
            ((ILNetworkConfigurationService)(this)).RemoveEmployeesFromReactionAction(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveEmployeesFromReactionActionResponse> ILNetworkConfigurationService.RemoveEmployeesFromReactionActionAsync(RemoveEmployeesFromReactionActionRequest request) {
            return base.Channel.RemoveEmployeesFromReactionActionAsync(request);
        }
        
        public System.Threading.Tasks.Task<RemoveEmployeesFromReactionActionResponse> RemoveEmployeesFromReactionActionAsync(string actionId, string[] employeeIds) {
            RemoveEmployeesFromReactionActionRequest inValue = new RemoveEmployeesFromReactionActionRequest();
            inValue.actionId = actionId;
            inValue.employeeIds = employeeIds;
            return ((ILNetworkConfigurationService)(this)).RemoveEmployeesFromReactionActionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmployeeGroupsToReactionActionResponse ILNetworkConfigurationService.AddEmployeeGroupsToReactionAction(AddEmployeeGroupsToReactionActionRequest request) {
            return base.Channel.AddEmployeeGroupsToReactionAction(request);
        }
        
        public void AddEmployeeGroupsToReactionAction(string actionId, string[] employeeGroupIds) {
            AddEmployeeGroupsToReactionActionRequest inValue = new AddEmployeeGroupsToReactionActionRequest();
            inValue.actionId = actionId;
            inValue.employeeGroupIds = employeeGroupIds;
            ((ILNetworkConfigurationService)(this)).AddEmployeeGroupsToReactionAction(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmployeeGroupsToReactionActionResponse> ILNetworkConfigurationService.AddEmployeeGroupsToReactionActionAsync(AddEmployeeGroupsToReactionActionRequest request) {
            return base.Channel.AddEmployeeGroupsToReactionActionAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddEmployeeGroupsToReactionActionResponse> AddEmployeeGroupsToReactionActionAsync(string actionId, string[] employeeGroupIds) {
            AddEmployeeGroupsToReactionActionRequest inValue = new AddEmployeeGroupsToReactionActionRequest();
            inValue.actionId = actionId;
            inValue.employeeGroupIds = employeeGroupIds;
            return ((ILNetworkConfigurationService)(this)).AddEmployeeGroupsToReactionActionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmployeesToReactionActionByGroupsResponse ILNetworkConfigurationService.AddEmployeesToReactionActionByGroups(AddEmployeesToReactionActionByGroupsRequest request) {
            return base.Channel.AddEmployeesToReactionActionByGroups(request);
        }
        
        public void AddEmployeesToReactionActionByGroups(string actionId, string[] employeeGroupIds) {
            AddEmployeesToReactionActionByGroupsRequest inValue = new AddEmployeesToReactionActionByGroupsRequest();
            inValue.actionId = actionId;
            inValue.employeeGroupIds = employeeGroupIds;
            ((ILNetworkConfigurationService)(this)).AddEmployeesToReactionActionByGroups(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmployeesToReactionActionByGroupsResponse> ILNetworkConfigurationService.AddEmployeesToReactionActionByGroupsAsync(AddEmployeesToReactionActionByGroupsRequest request) {
            return base.Channel.AddEmployeesToReactionActionByGroupsAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddEmployeesToReactionActionByGroupsResponse> AddEmployeesToReactionActionByGroupsAsync(string actionId, string[] employeeGroupIds) {
            AddEmployeesToReactionActionByGroupsRequest inValue = new AddEmployeesToReactionActionByGroupsRequest();
            inValue.actionId = actionId;
            inValue.employeeGroupIds = employeeGroupIds;
            return ((ILNetworkConfigurationService)(this)).AddEmployeesToReactionActionByGroupsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveEmployeeGroupsFromReactionActionResponse ILNetworkConfigurationService.RemoveEmployeeGroupsFromReactionAction(RemoveEmployeeGroupsFromReactionActionRequest request) {
            return base.Channel.RemoveEmployeeGroupsFromReactionAction(request);
        }
        
        public void RemoveEmployeeGroupsFromReactionAction(string actionId, string[] employeeGroupIds) {
            RemoveEmployeeGroupsFromReactionActionRequest inValue = new RemoveEmployeeGroupsFromReactionActionRequest();
            inValue.actionId = actionId;
            inValue.employeeGroupIds = employeeGroupIds;
            ((ILNetworkConfigurationService)(this)).RemoveEmployeeGroupsFromReactionAction(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveEmployeeGroupsFromReactionActionResponse> ILNetworkConfigurationService.RemoveEmployeeGroupsFromReactionActionAsync(RemoveEmployeeGroupsFromReactionActionRequest request) {
            return base.Channel.RemoveEmployeeGroupsFromReactionActionAsync(request);
        }
        
        public System.Threading.Tasks.Task<RemoveEmployeeGroupsFromReactionActionResponse> RemoveEmployeeGroupsFromReactionActionAsync(string actionId, string[] employeeGroupIds) {
            RemoveEmployeeGroupsFromReactionActionRequest inValue = new RemoveEmployeeGroupsFromReactionActionRequest();
            inValue.actionId = actionId;
            inValue.employeeGroupIds = employeeGroupIds;
            return ((ILNetworkConfigurationService)(this)).RemoveEmployeeGroupsFromReactionActionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveEmployeeFromReactionActionByGroupsResponse ILNetworkConfigurationService.RemoveEmployeeFromReactionActionByGroups(RemoveEmployeeFromReactionActionByGroupsRequest request) {
            return base.Channel.RemoveEmployeeFromReactionActionByGroups(request);
        }
        
        public void RemoveEmployeeFromReactionActionByGroups(string actionId, string[] employeeGroupIds) {
            RemoveEmployeeFromReactionActionByGroupsRequest inValue = new RemoveEmployeeFromReactionActionByGroupsRequest();
            inValue.actionId = actionId;
            inValue.employeeGroupIds = employeeGroupIds;
            ((ILNetworkConfigurationService)(this)).RemoveEmployeeFromReactionActionByGroups(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveEmployeeFromReactionActionByGroupsResponse> ILNetworkConfigurationService.RemoveEmployeeFromReactionActionByGroupsAsync(RemoveEmployeeFromReactionActionByGroupsRequest request) {
            return base.Channel.RemoveEmployeeFromReactionActionByGroupsAsync(request);
        }
        
        public System.Threading.Tasks.Task<RemoveEmployeeFromReactionActionByGroupsResponse> RemoveEmployeeFromReactionActionByGroupsAsync(string actionId, string[] employeeGroupIds) {
            RemoveEmployeeFromReactionActionByGroupsRequest inValue = new RemoveEmployeeFromReactionActionByGroupsRequest();
            inValue.actionId = actionId;
            inValue.employeeGroupIds = employeeGroupIds;
            return ((ILNetworkConfigurationService)(this)).RemoveEmployeeFromReactionActionByGroupsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveReactionSendSMSActionResponse ILNetworkConfigurationService.SaveReactionSendSMSAction(SaveReactionSendSMSActionRequest request) {
            return base.Channel.SaveReactionSendSMSAction(request);
        }
        
        public void SaveReactionSendSMSAction(string id, ReactionSendSMSActionSaveData data) {
            SaveReactionSendSMSActionRequest inValue = new SaveReactionSendSMSActionRequest();
            inValue.id = id;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SaveReactionSendSMSAction(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveReactionSendSMSActionResponse> ILNetworkConfigurationService.SaveReactionSendSMSActionAsync(SaveReactionSendSMSActionRequest request) {
            return base.Channel.SaveReactionSendSMSActionAsync(request);
        }
        
        public System.Threading.Tasks.Task<SaveReactionSendSMSActionResponse> SaveReactionSendSMSActionAsync(string id, ReactionSendSMSActionSaveData data) {
            SaveReactionSendSMSActionRequest inValue = new SaveReactionSendSMSActionRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveReactionSendSMSActionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveReactionSendEmailActionResponse ILNetworkConfigurationService.SaveReactionSendEmailAction(SaveReactionSendEmailActionRequest request) {
            return base.Channel.SaveReactionSendEmailAction(request);
        }
        
        public void SaveReactionSendEmailAction(string id, ReactionSendEmailActionSaveData data) {
            SaveReactionSendEmailActionRequest inValue = new SaveReactionSendEmailActionRequest();
            inValue.id = id;
            inValue.data = data;
            ((ILNetworkConfigurationService)(this)).SaveReactionSendEmailAction(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveReactionSendEmailActionResponse> ILNetworkConfigurationService.SaveReactionSendEmailActionAsync(SaveReactionSendEmailActionRequest request) {
            return base.Channel.SaveReactionSendEmailActionAsync(request);
        }
    }
}
