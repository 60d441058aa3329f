namespace CalraTec
{
  using System.Xml.Serialization;
  using System.ServiceModel;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="GetFilteredEmployees", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
  public class GetFilteredEmployeesRequest
  {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string searchString;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
    public int pageNumber;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
    public int pageSize;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
    public EmployeesSortedColumn sortedColumn;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
    public SortOrder sortOrder;
    
    public GetFilteredEmployeesRequest()
    {
    }
    
    public GetFilteredEmployeesRequest(string searchString, int pageNumber, int pageSize, EmployeesSortedColumn sortedColumn, SortOrder sortOrder)
    {
      this.searchString = searchString;
      this.pageNumber = pageNumber;
      this.pageSize = pageSize;
      this.sortedColumn = sortedColumn;
      this.sortOrder = sortOrder;
    }
  }
}
