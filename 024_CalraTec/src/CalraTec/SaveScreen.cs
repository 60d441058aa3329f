namespace CalraTec
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveScreen", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class SaveScreenRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string screenId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ScreenLayoutSaveData saveData;
        
        public SaveScreenRequest()
        {
        }
        
        public SaveScreenRequest(string screenId, ScreenLayoutSaveData saveData)
        {
            this.screenId = screenId;
            this.saveData = saveData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveScreenResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class SaveScreenResponse
    {
    }
}
