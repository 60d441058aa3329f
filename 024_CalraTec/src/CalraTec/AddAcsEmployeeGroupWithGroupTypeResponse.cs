namespace CalraTec
{
  using System.Xml.Serialization;
  using System.ServiceModel;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsEmployeeGroupWithGroupTypeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
  public class AddAcsEmployeeGroupWithGroupTypeResponse
  {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public AcsEmployeeGroup AddAcsEmployeeGroupWithGroupTypeResult;
    
    public AddAcsEmployeeGroupWithGroupTypeResponse()
    {
    }
    
    public AddAcsEmployeeGroupWithGroupTypeResponse(AcsEmployeeGroup AddAcsEmployeeGroupWithGroupTypeResult)
    {
      this.AddAcsEmployeeGroupWithGroupTypeResult = AddAcsEmployeeGroupWithGroupTypeResult;
    }
  }
}
