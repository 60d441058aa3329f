using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace CalraTec
{
    [MessageContract(WrapperName = "AddIncident", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class AddIncidentRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public IncidentSaveInfo info;
        
        public AddIncidentRequest()
        {
        }

        public AddIncidentRequest(IncidentSaveInfo info)
        {
            this.info = info;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddIncidentResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    public class AddIncidentResponse
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public IncidentElementFullInfo AddIncidentResult;

        public AddIncidentResponse()
        {
        }

        public AddIncidentResponse(IncidentElementFullInfo AddIncidentResult)
        {
            this.AddIncidentResult = AddIncidentResult;
        }
    }
}
