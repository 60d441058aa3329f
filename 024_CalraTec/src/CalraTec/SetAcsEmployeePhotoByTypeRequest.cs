namespace CalraTec
{
  using System.Xml.Serialization;
  using System.ServiceModel;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="SetAcsEmployeePhotoByType", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
  public class SetAcsEmployeePhotoByTypeRequest
  {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
    public string employeeId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
    public int photoNumber;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
    public byte[] data;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
    public EmployeeImageType imageType;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
    public bool partOfCreateOperation;
    
    public SetAcsEmployeePhotoByTypeRequest()
    {
    }
    
    public SetAcsEmployeePhotoByTypeRequest(string employeeId, int photoNumber, byte[] data, EmployeeImageType imageType, bool partOfCreateOperation)
    {
      this.employeeId = employeeId;
      this.photoNumber = photoNumber;
      this.data = data;
      this.imageType = imageType;
      this.partOfCreateOperation = partOfCreateOperation;
    }
  }
}
