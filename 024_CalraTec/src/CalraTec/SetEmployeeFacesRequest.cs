namespace CalraTec
{
  using System.Xml.Serialization;
  using System.ServiceModel;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="SetEmployeeFaces", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
  public class SetEmployeeFacesRequest
  {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
    public string employeeId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
    [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees" +
        "")]
    public AcsEmployeeFaceVectorSaveData[] data;
    
    public SetEmployeeFacesRequest()
    {
    }
    
    public SetEmployeeFacesRequest(string employeeId, AcsEmployeeFaceVectorSaveData[] data)
    {
      this.employeeId = employeeId;
      this.data = data;
    }
  }
}
