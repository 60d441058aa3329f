using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace CalraTec
{
    
    [MessageContract(WrapperName = "AddIncidentTemplate", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class AddIncidentTemplateRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public IncidentTemplateSaveData info;

        public AddIncidentTemplateRequest()
        {
        }

        public AddIncidentTemplateRequest(IncidentTemplateSaveData info)
        {
            this.info = info;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddIncidentTemplateResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddIncidentTemplateResponse
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public IncidentTemplateInfo AddIncidentTemplateResult;

        public AddIncidentTemplateResponse()
        {
        }

        public AddIncidentTemplateResponse(IncidentTemplateInfo AddIncidentTemplateResult)
        {
            this.AddIncidentTemplateResult = AddIncidentTemplateResult;
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "SaveIncidentTemplate", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    public class SaveIncidentTemplateRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string id;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public IncidentTemplateSaveData info;

        public SaveIncidentTemplateRequest()
        {
        }

        public SaveIncidentTemplateRequest(string id, IncidentTemplateSaveData info)
        {
            this.id = id;
            this.info = info;
        }
    }
}
