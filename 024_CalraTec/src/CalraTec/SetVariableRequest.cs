namespace CalraTec
{
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Diagnostics;
    
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="SetVariable", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public partial class SetVariableRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [XmlElement(IsNullable=true)]
        public VariableInfo data;
        
        public SetVariableRequest()
        {
        }
        
        public SetVariableRequest(VariableInfo data)
        {
            this.data = data;
        }
    }
}
