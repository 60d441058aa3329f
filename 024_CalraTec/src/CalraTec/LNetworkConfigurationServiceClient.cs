namespace CalraTec {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<CalraTec.ILNetworkConfigurationService>, CalraTec.ILNetworkConfigurationService {
        
        public LNetworkConfigurationServiceClient() {
        }
        
        public LNetworkConfigurationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LNetworkConfigurationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LNetworkConfigurationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LNetworkConfigurationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemoveEmailAddressResponse CalraTec.ILNetworkConfigurationService.RemoveEmailAddress(CalraTec.RemoveEmailAddressRequest request) {
            return base.Channel.RemoveEmailAddress(request);
        }
        
        public void RemoveEmailAddress(string[] ids, bool partOfCreateOperation) {
            CalraTec.RemoveEmailAddressRequest inValue = new CalraTec.RemoveEmailAddressRequest();
            inValue.ids = ids;
            inValue.partOfCreateOperation = partOfCreateOperation;
            CalraTec.RemoveEmailAddressResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveEmailAddress(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemoveEmailAddressResponse> CalraTec.ILNetworkConfigurationService.RemoveEmailAddressAsync(CalraTec.RemoveEmailAddressRequest request) {
            return base.Channel.RemoveEmailAddressAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.RemoveEmailAddressResponse> RemoveEmailAddressAsync(string[] ids, bool partOfCreateOperation) {
            CalraTec.RemoveEmailAddressRequest inValue = new CalraTec.RemoveEmailAddressRequest();
            inValue.ids = ids;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveEmailAddressAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddPhoneNumberResponse CalraTec.ILNetworkConfigurationService.AddPhoneNumber(CalraTec.AddPhoneNumberRequest request) {
            return base.Channel.AddPhoneNumber(request);
        }
        
        public string AddPhoneNumber(CalraTec.PhoneNumberOwner owner, string ownerId, CalraTec.PhoneNumberSaveData data, bool partOfCreateOperation) {
            CalraTec.AddPhoneNumberRequest inValue = new CalraTec.AddPhoneNumberRequest();
            inValue.owner = owner;
            inValue.ownerId = ownerId;
            inValue.data = data;
            inValue.partOfCreateOperation = partOfCreateOperation;
            CalraTec.AddPhoneNumberResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddPhoneNumber(inValue);
            return retVal.AddPhoneNumberResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddPhoneNumberResponse> CalraTec.ILNetworkConfigurationService.AddPhoneNumberAsync(CalraTec.AddPhoneNumberRequest request) {
            return base.Channel.AddPhoneNumberAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.AddPhoneNumberResponse> AddPhoneNumberAsync(CalraTec.PhoneNumberOwner owner, string ownerId, CalraTec.PhoneNumberSaveData data, bool partOfCreateOperation) {
            CalraTec.AddPhoneNumberRequest inValue = new CalraTec.AddPhoneNumberRequest();
            inValue.owner = owner;
            inValue.ownerId = ownerId;
            inValue.data = data;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddPhoneNumberAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SavePhoneNumberResponse CalraTec.ILNetworkConfigurationService.SavePhoneNumber(CalraTec.SavePhoneNumberRequest request) {
            return base.Channel.SavePhoneNumber(request);
        }
        
        public void SavePhoneNumber(string id, CalraTec.PhoneNumberSaveData data, bool partOfCreateOperation) {
            CalraTec.SavePhoneNumberRequest inValue = new CalraTec.SavePhoneNumberRequest();
            inValue.id = id;
            inValue.data = data;
            inValue.partOfCreateOperation = partOfCreateOperation;
            CalraTec.SavePhoneNumberResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SavePhoneNumber(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SavePhoneNumberResponse> CalraTec.ILNetworkConfigurationService.SavePhoneNumberAsync(CalraTec.SavePhoneNumberRequest request) {
            return base.Channel.SavePhoneNumberAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SavePhoneNumberResponse> SavePhoneNumberAsync(string id, CalraTec.PhoneNumberSaveData data, bool partOfCreateOperation) {
            CalraTec.SavePhoneNumberRequest inValue = new CalraTec.SavePhoneNumberRequest();
            inValue.id = id;
            inValue.data = data;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SavePhoneNumberAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemovePhoneNumbersResponse CalraTec.ILNetworkConfigurationService.RemovePhoneNumbers(CalraTec.RemovePhoneNumbersRequest request) {
            return base.Channel.RemovePhoneNumbers(request);
        }
        
        public void RemovePhoneNumbers(string[] ids, bool partOfCreateOperation) {
            CalraTec.RemovePhoneNumbersRequest inValue = new CalraTec.RemovePhoneNumbersRequest();
            inValue.ids = ids;
            inValue.partOfCreateOperation = partOfCreateOperation;
            CalraTec.RemovePhoneNumbersResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemovePhoneNumbers(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemovePhoneNumbersResponse> CalraTec.ILNetworkConfigurationService.RemovePhoneNumbersAsync(CalraTec.RemovePhoneNumbersRequest request) {
            return base.Channel.RemovePhoneNumbersAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.RemovePhoneNumbersResponse> RemovePhoneNumbersAsync(string[] ids, bool partOfCreateOperation) {
            CalraTec.RemovePhoneNumbersRequest inValue = new CalraTec.RemovePhoneNumbersRequest();
            inValue.ids = ids;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemovePhoneNumbersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddEmailDistributionAddressResponse CalraTec.ILNetworkConfigurationService.AddEmailDistributionAddress(CalraTec.AddEmailDistributionAddressRequest request) {
            return base.Channel.AddEmailDistributionAddress(request);
        }
        
        public string AddEmailDistributionAddress(CalraTec.EmailDistributionAddressSaveData data) {
            CalraTec.AddEmailDistributionAddressRequest inValue = new CalraTec.AddEmailDistributionAddressRequest();
            inValue.data = data;
            CalraTec.AddEmailDistributionAddressResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddEmailDistributionAddress(inValue);
            return retVal.AddEmailDistributionAddressResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddEmailDistributionAddressResponse> CalraTec.ILNetworkConfigurationService.AddEmailDistributionAddressAsync(CalraTec.AddEmailDistributionAddressRequest request) {
            return base.Channel.AddEmailDistributionAddressAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.AddEmailDistributionAddressResponse> AddEmailDistributionAddressAsync(CalraTec.EmailDistributionAddressSaveData data) {
            CalraTec.AddEmailDistributionAddressRequest inValue = new CalraTec.AddEmailDistributionAddressRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddEmailDistributionAddressAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveEmailDistributionAddressResponse CalraTec.ILNetworkConfigurationService.SaveEmailDistributionAddress(CalraTec.SaveEmailDistributionAddressRequest request) {
            return base.Channel.SaveEmailDistributionAddress(request);
        }
        
        public void SaveEmailDistributionAddress(string id, CalraTec.EmailDistributionAddressSaveData data) {
            CalraTec.SaveEmailDistributionAddressRequest inValue = new CalraTec.SaveEmailDistributionAddressRequest();
            inValue.id = id;
            inValue.data = data;
            CalraTec.SaveEmailDistributionAddressResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveEmailDistributionAddress(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveEmailDistributionAddressResponse> CalraTec.ILNetworkConfigurationService.SaveEmailDistributionAddressAsync(CalraTec.SaveEmailDistributionAddressRequest request) {
            return base.Channel.SaveEmailDistributionAddressAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SaveEmailDistributionAddressResponse> SaveEmailDistributionAddressAsync(string id, CalraTec.EmailDistributionAddressSaveData data) {
            CalraTec.SaveEmailDistributionAddressRequest inValue = new CalraTec.SaveEmailDistributionAddressRequest();
            inValue.id = id;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveEmailDistributionAddressAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemoveEmailDistributionAddressesResponse CalraTec.ILNetworkConfigurationService.RemoveEmailDistributionAddresses(CalraTec.RemoveEmailDistributionAddressesRequest request) {
            return base.Channel.RemoveEmailDistributionAddresses(request);
        }
        
        public void RemoveEmailDistributionAddresses(string[] ids) {
            CalraTec.RemoveEmailDistributionAddressesRequest inValue = new CalraTec.RemoveEmailDistributionAddressesRequest();
            inValue.ids = ids;
            CalraTec.RemoveEmailDistributionAddressesResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveEmailDistributionAddresses(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemoveEmailDistributionAddressesResponse> CalraTec.ILNetworkConfigurationService.RemoveEmailDistributionAddressesAsync(CalraTec.RemoveEmailDistributionAddressesRequest request) {
            return base.Channel.RemoveEmailDistributionAddressesAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.RemoveEmailDistributionAddressesResponse> RemoveEmailDistributionAddressesAsync(string[] ids) {
            CalraTec.RemoveEmailDistributionAddressesRequest inValue = new CalraTec.RemoveEmailDistributionAddressesRequest();
            inValue.ids = ids;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveEmailDistributionAddressesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetFilterTagsForResourceResponse CalraTec.ILNetworkConfigurationService.SetFilterTagsForResource(CalraTec.SetFilterTagsForResourceRequest request) {
            return base.Channel.SetFilterTagsForResource(request);
        }
        
        public void SetFilterTagsForResource(string id, string[] tagIDs) {
            CalraTec.SetFilterTagsForResourceRequest inValue = new CalraTec.SetFilterTagsForResourceRequest();
            inValue.id = id;
            inValue.tagIDs = tagIDs;
            CalraTec.SetFilterTagsForResourceResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SetFilterTagsForResource(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetFilterTagsForResourceResponse> CalraTec.ILNetworkConfigurationService.SetFilterTagsForResourceAsync(CalraTec.SetFilterTagsForResourceRequest request) {
            return base.Channel.SetFilterTagsForResourceAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SetFilterTagsForResourceResponse> SetFilterTagsForResourceAsync(string id, string[] tagIDs) {
            CalraTec.SetFilterTagsForResourceRequest inValue = new CalraTec.SetFilterTagsForResourceRequest();
            inValue.id = id;
            inValue.tagIDs = tagIDs;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetFilterTagsForResourceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetTagsForResourceResponse CalraTec.ILNetworkConfigurationService.SetTagsForResource(CalraTec.SetTagsForResourceRequest request) {
            return base.Channel.SetTagsForResource(request);
        }
        
        public void SetTagsForResource(string id, string[] tagIDs) {
            CalraTec.SetTagsForResourceRequest inValue = new CalraTec.SetTagsForResourceRequest();
            inValue.id = id;
            inValue.tagIDs = tagIDs;
            CalraTec.SetTagsForResourceResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SetTagsForResource(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetTagsForResourceResponse> CalraTec.ILNetworkConfigurationService.SetTagsForResourceAsync(CalraTec.SetTagsForResourceRequest request) {
            return base.Channel.SetTagsForResourceAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SetTagsForResourceResponse> SetTagsForResourceAsync(string id, string[] tagIDs) {
            CalraTec.SetTagsForResourceRequest inValue = new CalraTec.SetTagsForResourceRequest();
            inValue.id = id;
            inValue.tagIDs = tagIDs;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetTagsForResourceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetAccessPoint2CameraChainResponse CalraTec.ILNetworkConfigurationService.SetAccessPoint2CameraChain(CalraTec.SetAccessPoint2CameraChainRequest request) {
            return base.Channel.SetAccessPoint2CameraChain(request);
        }
        
        public CalraTec.AccessPoint2CameraChainResult SetAccessPoint2CameraChain(string value, CalraTec.AccessPoint2CameraChain[] firstCameras) {
            CalraTec.SetAccessPoint2CameraChainRequest inValue = new CalraTec.SetAccessPoint2CameraChainRequest();
            inValue.value = value;
            inValue.firstCameras = firstCameras;
            CalraTec.SetAccessPoint2CameraChainResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SetAccessPoint2CameraChain(inValue);
            return retVal.SetAccessPoint2CameraChainResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetAccessPoint2CameraChainResponse> CalraTec.ILNetworkConfigurationService.SetAccessPoint2CameraChainAsync(CalraTec.SetAccessPoint2CameraChainRequest request) {
            return base.Channel.SetAccessPoint2CameraChainAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SetAccessPoint2CameraChainResponse> SetAccessPoint2CameraChainAsync(string value, CalraTec.AccessPoint2CameraChain[] firstCameras) {
            CalraTec.SetAccessPoint2CameraChainRequest inValue = new CalraTec.SetAccessPoint2CameraChainRequest();
            inValue.value = value;
            inValue.firstCameras = firstCameras;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetAccessPoint2CameraChainAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddFolderResponse CalraTec.ILNetworkConfigurationService.AddFolder(CalraTec.AddFolderRequest request) {
            return base.Channel.AddFolder(request);
        }
        
        public CalraTec.FolderInfo AddFolder(CalraTec.FolderSaveData data) {
            CalraTec.AddFolderRequest inValue = new CalraTec.AddFolderRequest();
            inValue.data = data;
            CalraTec.AddFolderResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddFolder(inValue);
            return retVal.AddFolderResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddFolderResponse> CalraTec.ILNetworkConfigurationService.AddFolderAsync(CalraTec.AddFolderRequest request) {
            return base.Channel.AddFolderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.AddFolderResponse> AddFolderAsync(CalraTec.FolderSaveData data) {
            CalraTec.AddFolderRequest inValue = new CalraTec.AddFolderRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddFolderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveFolderResponse CalraTec.ILNetworkConfigurationService.SaveFolder(CalraTec.SaveFolderRequest request) {
            return base.Channel.SaveFolder(request);
        }
        
        public CalraTec.FolderInfo SaveFolder(string id, CalraTec.FolderSaveData data) {
            CalraTec.SaveFolderRequest inValue = new CalraTec.SaveFolderRequest();
            inValue.id = id;
            inValue.data = data;
            CalraTec.SaveFolderResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveFolder(inValue);
            return retVal.SaveFolderResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveFolderResponse> CalraTec.ILNetworkConfigurationService.SaveFolderAsync(CalraTec.SaveFolderRequest request) {
            return base.Channel.SaveFolderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SaveFolderResponse> SaveFolderAsync(string id, CalraTec.FolderSaveData data) {
            CalraTec.SaveFolderRequest inValue = new CalraTec.SaveFolderRequest();
            inValue.id = id;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveFolderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.MoveFolderResponse CalraTec.ILNetworkConfigurationService.MoveFolder(CalraTec.MoveFolderRequest request) {
            return base.Channel.MoveFolder(request);
        }
        
        public CalraTec.FolderInfo MoveFolder(CalraTec.OwnerType owner, string folderId, string parentId, string beforeFolderId, string afterFolderId) {
            CalraTec.MoveFolderRequest inValue = new CalraTec.MoveFolderRequest();
            inValue.owner = owner;
            inValue.folderId = folderId;
            inValue.parentId = parentId;
            inValue.beforeFolderId = beforeFolderId;
            inValue.afterFolderId = afterFolderId;
            CalraTec.MoveFolderResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).MoveFolder(inValue);
            return retVal.MoveFolderResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.MoveFolderResponse> CalraTec.ILNetworkConfigurationService.MoveFolderAsync(CalraTec.MoveFolderRequest request) {
            return base.Channel.MoveFolderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.MoveFolderResponse> MoveFolderAsync(CalraTec.OwnerType owner, string folderId, string parentId, string beforeFolderId, string afterFolderId) {
            CalraTec.MoveFolderRequest inValue = new CalraTec.MoveFolderRequest();
            inValue.owner = owner;
            inValue.folderId = folderId;
            inValue.parentId = parentId;
            inValue.beforeFolderId = beforeFolderId;
            inValue.afterFolderId = afterFolderId;
            return ((CalraTec.ILNetworkConfigurationService)(this)).MoveFolderAsync(inValue);
        }
        
        public void RemoveFolder(CalraTec.OwnerType owner, string id) {
            base.Channel.RemoveFolder(owner, id);
        }
        
        public System.Threading.Tasks.Task RemoveFolderAsync(CalraTec.OwnerType owner, string id) {
            return base.Channel.RemoveFolderAsync(owner, id);
        }
        
        public void RemoveAccessLevelFromFolder(string levelID, string favoriteFolderID) {
            base.Channel.RemoveAccessLevelFromFolder(levelID, favoriteFolderID);
        }
        
        public System.Threading.Tasks.Task RemoveAccessLevelFromFolderAsync(string levelID, string favoriteFolderID) {
            return base.Channel.RemoveAccessLevelFromFolderAsync(levelID, favoriteFolderID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetAccessLevelToFolderResponse CalraTec.ILNetworkConfigurationService.SetAccessLevelToFolder(CalraTec.SetAccessLevelToFolderRequest request) {
            return base.Channel.SetAccessLevelToFolder(request);
        }
        
        public void SetAccessLevelToFolder(string levelID, string folderID) {
            CalraTec.SetAccessLevelToFolderRequest inValue = new CalraTec.SetAccessLevelToFolderRequest();
            inValue.levelID = levelID;
            inValue.folderID = folderID;
            CalraTec.SetAccessLevelToFolderResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SetAccessLevelToFolder(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetAccessLevelToFolderResponse> CalraTec.ILNetworkConfigurationService.SetAccessLevelToFolderAsync(CalraTec.SetAccessLevelToFolderRequest request) {
            return base.Channel.SetAccessLevelToFolderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SetAccessLevelToFolderResponse> SetAccessLevelToFolderAsync(string levelID, string folderID) {
            CalraTec.SetAccessLevelToFolderRequest inValue = new CalraTec.SetAccessLevelToFolderRequest();
            inValue.levelID = levelID;
            inValue.folderID = folderID;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetAccessLevelToFolderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddFavoriteFolderResponse CalraTec.ILNetworkConfigurationService.AddFavoriteFolder(CalraTec.AddFavoriteFolderRequest request) {
            return base.Channel.AddFavoriteFolder(request);
        }
        
        public CalraTec.FavoriteFolderInfo AddFavoriteFolder(CalraTec.FavoriteFolderSaveData data) {
            CalraTec.AddFavoriteFolderRequest inValue = new CalraTec.AddFavoriteFolderRequest();
            inValue.data = data;
            CalraTec.AddFavoriteFolderResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddFavoriteFolder(inValue);
            return retVal.AddFavoriteFolderResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddFavoriteFolderResponse> CalraTec.ILNetworkConfigurationService.AddFavoriteFolderAsync(CalraTec.AddFavoriteFolderRequest request) {
            return base.Channel.AddFavoriteFolderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.AddFavoriteFolderResponse> AddFavoriteFolderAsync(CalraTec.FavoriteFolderSaveData data) {
            CalraTec.AddFavoriteFolderRequest inValue = new CalraTec.AddFavoriteFolderRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddFavoriteFolderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddFavoriteFolderByWorplaceResponse CalraTec.ILNetworkConfigurationService.AddFavoriteFolderByWorplace(CalraTec.AddFavoriteFolderByWorplaceRequest request) {
            return base.Channel.AddFavoriteFolderByWorplace(request);
        }
        
        public CalraTec.FavoriteFolderInfo AddFavoriteFolderByWorplace(CalraTec.FavoriteFolderSaveData data) {
            CalraTec.AddFavoriteFolderByWorplaceRequest inValue = new CalraTec.AddFavoriteFolderByWorplaceRequest();
            inValue.data = data;
            CalraTec.AddFavoriteFolderByWorplaceResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddFavoriteFolderByWorplace(inValue);
            return retVal.AddFavoriteFolderByWorplaceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddFavoriteFolderByWorplaceResponse> CalraTec.ILNetworkConfigurationService.AddFavoriteFolderByWorplaceAsync(CalraTec.AddFavoriteFolderByWorplaceRequest request) {
            return base.Channel.AddFavoriteFolderByWorplaceAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.AddFavoriteFolderByWorplaceResponse> AddFavoriteFolderByWorplaceAsync(CalraTec.FavoriteFolderSaveData data) {
            CalraTec.AddFavoriteFolderByWorplaceRequest inValue = new CalraTec.AddFavoriteFolderByWorplaceRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddFavoriteFolderByWorplaceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveFavoriteFolderResponse CalraTec.ILNetworkConfigurationService.SaveFavoriteFolder(CalraTec.SaveFavoriteFolderRequest request) {
            return base.Channel.SaveFavoriteFolder(request);
        }
        
        public CalraTec.FavoriteFolderInfo SaveFavoriteFolder(string id, CalraTec.FavoriteFolderSaveData data) {
            CalraTec.SaveFavoriteFolderRequest inValue = new CalraTec.SaveFavoriteFolderRequest();
            inValue.id = id;
            inValue.data = data;
            CalraTec.SaveFavoriteFolderResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveFavoriteFolder(inValue);
            return retVal.SaveFavoriteFolderResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveFavoriteFolderResponse> CalraTec.ILNetworkConfigurationService.SaveFavoriteFolderAsync(CalraTec.SaveFavoriteFolderRequest request) {
            return base.Channel.SaveFavoriteFolderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SaveFavoriteFolderResponse> SaveFavoriteFolderAsync(string id, CalraTec.FavoriteFolderSaveData data) {
            CalraTec.SaveFavoriteFolderRequest inValue = new CalraTec.SaveFavoriteFolderRequest();
            inValue.id = id;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveFavoriteFolderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.MoveFavoriteFolderResponse CalraTec.ILNetworkConfigurationService.MoveFavoriteFolder(CalraTec.MoveFavoriteFolderRequest request) {
            return base.Channel.MoveFavoriteFolder(request);
        }
        
        public CalraTec.FavoriteFolderInfo MoveFavoriteFolder(string userId, string folderId, string parentId, string beforeFolderId, string afterFolderId) {
            CalraTec.MoveFavoriteFolderRequest inValue = new CalraTec.MoveFavoriteFolderRequest();
            inValue.userId = userId;
            inValue.folderId = folderId;
            inValue.parentId = parentId;
            inValue.beforeFolderId = beforeFolderId;
            inValue.afterFolderId = afterFolderId;
            CalraTec.MoveFavoriteFolderResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).MoveFavoriteFolder(inValue);
            return retVal.MoveFavoriteFolderResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.MoveFavoriteFolderResponse> CalraTec.ILNetworkConfigurationService.MoveFavoriteFolderAsync(CalraTec.MoveFavoriteFolderRequest request) {
            return base.Channel.MoveFavoriteFolderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.MoveFavoriteFolderResponse> MoveFavoriteFolderAsync(string userId, string folderId, string parentId, string beforeFolderId, string afterFolderId) {
            CalraTec.MoveFavoriteFolderRequest inValue = new CalraTec.MoveFavoriteFolderRequest();
            inValue.userId = userId;
            inValue.folderId = folderId;
            inValue.parentId = parentId;
            inValue.beforeFolderId = beforeFolderId;
            inValue.afterFolderId = afterFolderId;
            return ((CalraTec.ILNetworkConfigurationService)(this)).MoveFavoriteFolderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.MoveFavoriteFolderByWorkplaceResponse CalraTec.ILNetworkConfigurationService.MoveFavoriteFolderByWorkplace(CalraTec.MoveFavoriteFolderByWorkplaceRequest request) {
            return base.Channel.MoveFavoriteFolderByWorkplace(request);
        }
        
        public CalraTec.FavoriteFolderInfo MoveFavoriteFolderByWorkplace(string workplaceId, string folderId, string parentId, string beforeFolderId, string afterFolderId) {
            CalraTec.MoveFavoriteFolderByWorkplaceRequest inValue = new CalraTec.MoveFavoriteFolderByWorkplaceRequest();
            inValue.workplaceId = workplaceId;
            inValue.folderId = folderId;
            inValue.parentId = parentId;
            inValue.beforeFolderId = beforeFolderId;
            inValue.afterFolderId = afterFolderId;
            CalraTec.MoveFavoriteFolderByWorkplaceResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).MoveFavoriteFolderByWorkplace(inValue);
            return retVal.MoveFavoriteFolderByWorkplaceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.MoveFavoriteFolderByWorkplaceResponse> CalraTec.ILNetworkConfigurationService.MoveFavoriteFolderByWorkplaceAsync(CalraTec.MoveFavoriteFolderByWorkplaceRequest request) {
            return base.Channel.MoveFavoriteFolderByWorkplaceAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.MoveFavoriteFolderByWorkplaceResponse> MoveFavoriteFolderByWorkplaceAsync(string workplaceId, string folderId, string parentId, string beforeFolderId, string afterFolderId) {
            CalraTec.MoveFavoriteFolderByWorkplaceRequest inValue = new CalraTec.MoveFavoriteFolderByWorkplaceRequest();
            inValue.workplaceId = workplaceId;
            inValue.folderId = folderId;
            inValue.parentId = parentId;
            inValue.beforeFolderId = beforeFolderId;
            inValue.afterFolderId = afterFolderId;
            return ((CalraTec.ILNetworkConfigurationService)(this)).MoveFavoriteFolderByWorkplaceAsync(inValue);
        }
        
        public void RemoveFavoriteFolder(string userId, string id) {
            base.Channel.RemoveFavoriteFolder(userId, id);
        }
        
        public System.Threading.Tasks.Task RemoveFavoriteFolderAsync(string userId, string id) {
            return base.Channel.RemoveFavoriteFolderAsync(userId, id);
        }
        
        public void RemoveFavoriteFolderByWorkplace(string workplaceId, string id) {
            base.Channel.RemoveFavoriteFolderByWorkplace(workplaceId, id);
        }
        
        public System.Threading.Tasks.Task RemoveFavoriteFolderByWorkplaceAsync(string workplaceId, string id) {
            return base.Channel.RemoveFavoriteFolderByWorkplaceAsync(workplaceId, id);
        }
        
        public void RemoveEmployeeGroupFromFavoriteFolder(string employeeGroupID, string favoriteFolderID) {
            base.Channel.RemoveEmployeeGroupFromFavoriteFolder(employeeGroupID, favoriteFolderID);
        }
        
        public System.Threading.Tasks.Task RemoveEmployeeGroupFromFavoriteFolderAsync(string employeeGroupID, string favoriteFolderID) {
            return base.Channel.RemoveEmployeeGroupFromFavoriteFolderAsync(employeeGroupID, favoriteFolderID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetEmployeeGroupToFavoriteFolderResponse CalraTec.ILNetworkConfigurationService.SetEmployeeGroupToFavoriteFolder(CalraTec.SetEmployeeGroupToFavoriteFolderRequest request) {
            return base.Channel.SetEmployeeGroupToFavoriteFolder(request);
        }
        
        public void SetEmployeeGroupToFavoriteFolder(string userId, string employeeGroupID, string favoriteFolderID, string name, string path) {
            CalraTec.SetEmployeeGroupToFavoriteFolderRequest inValue = new CalraTec.SetEmployeeGroupToFavoriteFolderRequest();
            inValue.userId = userId;
            inValue.employeeGroupID = employeeGroupID;
            inValue.favoriteFolderID = favoriteFolderID;
            inValue.name = name;
            inValue.path = path;
            CalraTec.SetEmployeeGroupToFavoriteFolderResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SetEmployeeGroupToFavoriteFolder(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetEmployeeGroupToFavoriteFolderResponse> CalraTec.ILNetworkConfigurationService.SetEmployeeGroupToFavoriteFolderAsync(CalraTec.SetEmployeeGroupToFavoriteFolderRequest request) {
            return base.Channel.SetEmployeeGroupToFavoriteFolderAsync(request);
        }
    }
}
