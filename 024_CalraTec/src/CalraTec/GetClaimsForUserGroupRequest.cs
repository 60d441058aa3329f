namespace CalraTec {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClaimsForUserGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetClaimsForUserGroupRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string userGroupId;
        
        public GetClaimsForUserGroupRequest() {
        }
        
        public GetClaimsForUserGroupRequest(string userGroupId) {
            this.userGroupId = userGroupId;
        }
    }
}
