namespace CalraTec
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetScreenCellContentToCamera", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class SetScreenCellContentToCameraRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string cellId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CellContentCameraSaveData data;
        
        public SetScreenCellContentToCameraRequest()
        {
        }
        
        public SetScreenCellContentToCameraRequest(string cellId, CellContentCameraSaveData data)
        {
            this.cellId = cellId;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetScreenCellContentToCameraResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class SetScreenCellContentToCameraResponse
    {
    }
}
