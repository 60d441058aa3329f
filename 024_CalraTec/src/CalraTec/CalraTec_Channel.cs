namespace CalraTec
{
    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetTags", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetTagsRequest
    {

        public GetTagsRequest()
        {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFilterTagsResponse", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFilterTagsResponse
    {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Tag")]
        public FilterTagFullInfo[] GetFilterTagsResult;

        public GetFilterTagsResponse()
        {
        }

        public GetFilterTagsResponse(FilterTagFullInfo[] GetFilterTagsResult)
        {
            this.GetFilterTagsResult = GetFilterTagsResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFolders", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFoldersRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public OwnerType ownerType;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string folderId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> left_key;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public bool isIncludeChilds;
        
        public GetFoldersRequest() {
        }
        
        public GetFoldersRequest(OwnerType ownerType, string folderId, System.Nullable<int> left_key, bool isIncludeChilds) {
            this.ownerType = ownerType;
            this.folderId = folderId;
            this.left_key = left_key;
            this.isIncludeChilds = isIncludeChilds;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFoldersWithAccessLevel", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFoldersWithAccessLevelRequest
    {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string folderId;

        public GetFoldersWithAccessLevelRequest()
        {
        }

        public GetFoldersWithAccessLevelRequest(string folderId)
        {
            this.folderId = folderId;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFolderForAccessLevelResponse", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFolderForAccessLevelResponse
    {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FolderInfo GetFolderForAccessLevelResult;

        public GetFolderForAccessLevelResponse()
        {
        }

        public GetFolderForAccessLevelResponse(FolderInfo GetFolderForAccessLevelResult)
        {
            this.GetFolderForAccessLevelResult = GetFolderForAccessLevelResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFavoriteFolders", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFavoriteFoldersRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string userId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string folderId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> left_key;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public bool isIncludeChilds;
        
        public GetFavoriteFoldersRequest() {
        }
        
        public GetFavoriteFoldersRequest(string userId, string folderId, System.Nullable<int> left_key, bool isIncludeChilds) {
            this.userId = userId;
            this.folderId = folderId;
            this.left_key = left_key;
            this.isIncludeChilds = isIncludeChilds;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFavoriteFoldersResponse", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFavoriteFoldersResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Fav" +
            "oriteFolder")]
        public FavoriteFolderInfo[] GetFavoriteFoldersResult;
        
        public GetFavoriteFoldersResponse() {
        }
        
        public GetFavoriteFoldersResponse(FavoriteFolderInfo[] GetFavoriteFoldersResult) {
            this.GetFavoriteFoldersResult = GetFavoriteFoldersResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFavoriteFoldersByWorkplace", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFavoriteFoldersByWorkplaceRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string workpplaceId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string folderId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> left_key;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public bool isIncludeChilds;
        
        public GetFavoriteFoldersByWorkplaceRequest() {
        }
        
        public GetFavoriteFoldersByWorkplaceRequest(string workpplaceId, string folderId, System.Nullable<int> left_key, bool isIncludeChilds) {
            this.workpplaceId = workpplaceId;
            this.folderId = folderId;
            this.left_key = left_key;
            this.isIncludeChilds = isIncludeChilds;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFavoriteFoldersByWorkplaceResponse", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFavoriteFoldersByWorkplaceResponse
    {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Fav" +
            "oriteFolder")]
        public FavoriteFolderInfo[] GetFavoriteFoldersByWorkplaceResult;

        public GetFavoriteFoldersByWorkplaceResponse()
        {
        }

        public GetFavoriteFoldersByWorkplaceResponse(FavoriteFolderInfo[] GetFavoriteFoldersByWorkplaceResult)
        {
            this.GetFavoriteFoldersByWorkplaceResult = GetFavoriteFoldersByWorkplaceResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFavoriteFoldersWithEmployeeGroups", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFavoriteFoldersWithEmployeeGroupsRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string userId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string folderId;
        
        public GetFavoriteFoldersWithEmployeeGroupsRequest() {
        }
        
        public GetFavoriteFoldersWithEmployeeGroupsRequest(string userId, string folderId) {
            this.userId = userId;
            this.folderId = folderId;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFavoriteFoldersWithEmployeeGroupsResponse", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFavoriteFoldersWithEmployeeGroupsResponse
    {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Fav" +
            "oriteFolder")]
        public FavoriteFolderInfoWithEmployeeGroup[] GetFavoriteFoldersWithEmployeeGroupsResult;

        public GetFavoriteFoldersWithEmployeeGroupsResponse()
        {
        }

        public GetFavoriteFoldersWithEmployeeGroupsResponse(FavoriteFolderInfoWithEmployeeGroup[] GetFavoriteFoldersWithEmployeeGroupsResult)
        {
            this.GetFavoriteFoldersWithEmployeeGroupsResult = GetFavoriteFoldersWithEmployeeGroupsResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFavoriteFoldersWithEmployeeGroupsByWorkplace", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFavoriteFoldersWithEmployeeGroupsByWorkplaceRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string workpplaceId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string folderId;
        
        public GetFavoriteFoldersWithEmployeeGroupsByWorkplaceRequest() {
        }
        
        public GetFavoriteFoldersWithEmployeeGroupsByWorkplaceRequest(string workpplaceId, string folderId) {
            this.workpplaceId = workpplaceId;
            this.folderId = folderId;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResponse", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResponse
    {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Fav" +
            "oriteFolder")]
        public FavoriteFolderInfoWithEmployeeGroup[] GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResult;

        public GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResponse()
        {
        }

        public GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResponse(FavoriteFolderInfoWithEmployeeGroup[] GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResult)
        {
            this.GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResult = GetFavoriteFoldersWithEmployeeGroupsByWorkplaceResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFavoriteFolderForEmployeeGroup", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFavoriteFolderForEmployeeGroupRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string userId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string employeeGroupId;
        
        public GetFavoriteFolderForEmployeeGroupRequest() {
        }
        
        public GetFavoriteFolderForEmployeeGroupRequest(string userId, string employeeGroupId) {
            this.userId = userId;
            this.employeeGroupId = employeeGroupId;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFavoriteFolderForEmployeeGroupResponse", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFavoriteFolderForEmployeeGroupResponse
    {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FavoriteFolderInfo GetFavoriteFolderForEmployeeGroupResult;

        public GetFavoriteFolderForEmployeeGroupResponse()
        {
        }

        public GetFavoriteFolderForEmployeeGroupResponse(FavoriteFolderInfo GetFavoriteFolderForEmployeeGroupResult)
        {
            this.GetFavoriteFolderForEmployeeGroupResult = GetFavoriteFolderForEmployeeGroupResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetFavoriteFolderForEmployeeGroupByWorkplace", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetFavoriteFolderForEmployeeGroupByWorkplaceRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string workpplaceId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string employeeGroupId;
        
        public GetFavoriteFolderForEmployeeGroupByWorkplaceRequest() {
        }
        
        public GetFavoriteFolderForEmployeeGroupByWorkplaceRequest(string workpplaceId, string employeeGroupId) {
            this.workpplaceId = workpplaceId;
            this.employeeGroupId = employeeGroupId;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetUserPasses", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetUserPassesRequest {
        
        public GetUserPassesRequest() {
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped = true, WrapperName = "GetUserPassesResponse", WrapperNamespace = "http://www.rusguardsecurity.ru")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetUserPassesResponse
    {

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Use" +
            "rPass")]
        public UserPassSlimData[] GetUserPassesResult;

        public GetUserPassesResponse()
        {
        }

        public GetUserPassesResponse(UserPassSlimData[] GetUserPassesResult)
        {
            this.GetUserPassesResult = GetUserPassesResult;
        }
    }
}
