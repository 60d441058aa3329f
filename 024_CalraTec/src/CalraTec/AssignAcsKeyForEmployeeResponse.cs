namespace CalraTec
{
  using System.Xml.Serialization;
  using System.ServiceModel;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="AssignAcsKeyForEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
  public class AssignAcsKeyForEmployeeResponse
  {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public AcsKeyInfo AssignAcsKeyForEmployeeResult;
    
    public AssignAcsKeyForEmployeeResponse()
    {
    }
    
    public AssignAcsKeyForEmployeeResponse(AcsKeyInfo AssignAcsKeyForEmployeeResult)
    {
      this.AssignAcsKeyForEmployeeResult = AssignAcsKeyForEmployeeResult;
    }
  }
}
