namespace CalraTec
{
  using System.Xml.Serialization;
  using System.ServiceModel;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeeSchedule", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
  public class AddEmployeeScheduleRequest
  {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
    public string employeeId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public AcsEmployeeScheduleSaveData saveData;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
    public bool partOfCreateOperation;
    
    public AddEmployeeScheduleRequest()
    {
    }
    
    public AddEmployeeScheduleRequest(string employeeId, AcsEmployeeScheduleSaveData saveData, bool partOfCreateOperation)
    {
      this.employeeId = employeeId;
      this.saveData = saveData;
      this.partOfCreateOperation = partOfCreateOperation;
    }
  }
}
