namespace CalraTec
{
  using System.Xml.Serialization;
  using System.ServiceModel;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
  public class AddAcsEmployeeRequest
  {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
    public string employeeGroupID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public AcsEmployeeSaveData data;
    
    public AddAcsEmployeeRequest()
    {
    }
    
    public AddAcsEmployeeRequest(string employeeGroupID, AcsEmployeeSaveData data)
    {
      this.employeeGroupID = employeeGroupID;
      this.data = data;
    }
  }
}
