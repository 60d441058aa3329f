namespace CalraTec
{
  using System.Xml.Serialization;
  using System.ServiceModel;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsEmployeeGroupWithGroupType", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
  public class SaveAcsEmployeeGroupWithGroupTypeRequest
  {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
    public string id;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string name;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string comment;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
    [System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
    public string[] tagIDs;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
    public EmployeeGroupType isGuestGroup;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public string groupCode;
    
    public SaveAcsEmployeeGroupWithGroupTypeRequest()
    {
    }
    
    public SaveAcsEmployeeGroupWithGroupTypeRequest(string id, string name, string comment, string[] tagIDs, EmployeeGroupType isGuestGroup, string groupCode)
    {
      this.id = id;
      this.name = name;
      this.comment = comment;
      this.tagIDs = tagIDs;
      this.isGuestGroup = isGuestGroup;
      this.groupCode = groupCode;
    }
  }
}
