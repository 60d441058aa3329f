namespace CalraTec
{
  using System.Xml.Serialization;
  using System.ServiceModel;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="SetAcsEmployeePhoto", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
  public class SetAcsEmployeePhotoRequest
  {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
    public string employeeId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
    public int photoNumber;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
    public byte[] data;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
    public bool partOfCreateOperation;
    
    public SetAcsEmployeePhotoRequest()
    {
    }
    
    public SetAcsEmployeePhotoRequest(string employeeId, int photoNumber, byte[] data, bool partOfCreateOperation)
    {
      this.employeeId = employeeId;
      this.photoNumber = photoNumber;
      this.data = data;
      this.partOfCreateOperation = partOfCreateOperation;
    }
  }
}
