namespace CalraTec
{
  using System.Xml.Serialization;
  using System.ServiceModel;
  
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
  public class SaveAcsEmployeeResponse
  {
    
    public SaveAcsEmployeeResponse()
    {
    }
  }
}
