namespace CalraTec
{
  using System.Xml.Serialization;
  using System.ServiceModel;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="AssignAcsKeyForEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
  public class AssignAcsKeyForEmployeeRequest
  {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
    public string employeeId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
    public int indexNumber;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public AcsKeySaveData keyData;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
    public bool partOfCreateOperation;
    
    public AssignAcsKeyForEmployeeRequest()
    {
    }
    
    public AssignAcsKeyForEmployeeRequest(string employeeId, int indexNumber, AcsKeySaveData keyData, bool partOfCreateOperation)
    {
      this.employeeId = employeeId;
      this.indexNumber = indexNumber;
      this.keyData = keyData;
      this.partOfCreateOperation = partOfCreateOperation;
    }
  }
}
