namespace CalraTec
{
  using System.Xml.Serialization;
  using System.ServiceModel;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsEmployeesDocuments", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
  public class SaveAcsEmployeesDocumentsRequest
  {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
    public string id;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public AcsEmployeeDocumentsSaveData data;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
    public bool partOfCreateOperation;
    
    public SaveAcsEmployeesDocumentsRequest()
    {
    }
    
    public SaveAcsEmployeesDocumentsRequest(string id, AcsEmployeeDocumentsSaveData data, bool partOfCreateOperation)
    {
      this.id = id;
      this.data = data;
      this.partOfCreateOperation = partOfCreateOperation;
    }
  }
}
