using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace CalraTec
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddEmployeePosition", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddEmployeePositionRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public string name;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string description;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        [XmlElement(IsNullable = true)]
        public string code;

        public AddEmployeePositionRequest()
        {
        }

        public AddEmployeePositionRequest(string name, string description, string code)
        {
            this.name = name;
            this.description = description;
            this.code = code;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddEmployeePositionForIncident", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddEmployeePositionForIncidentRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public string name;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string description;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        [XmlElement(IsNullable = true)]
        public string code;

        public AddEmployeePositionForIncidentRequest()
        {
        }

        public AddEmployeePositionForIncidentRequest(string name, string description, string code)
        {
            this.name = name;
            this.description = description;
            this.code = code;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "SaveEmployeePosition", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class SaveEmployeePositionRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string id;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string name;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        [XmlElement(IsNullable = true)]
        public string description;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        [XmlElement(IsNullable = true)]
        public string code;

        public SaveEmployeePositionRequest()
        {
        }

        public SaveEmployeePositionRequest(string id, string name, string description, string code)
        {
            this.id = id;
            this.name = name;
            this.description = description;
            this.code = code;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "SaveEmployeePositionForIncident", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class SaveEmployeePositionForIncidentRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string id;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string name;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        [XmlElement(IsNullable = true)]
        public string description;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        [XmlElement(IsNullable = true)]
        public string code;

        public SaveEmployeePositionForIncidentRequest()
        {
        }

        public SaveEmployeePositionForIncidentRequest(string id, string name, string description, string code)
        {
            this.id = id;
            this.name = name;
            this.description = description;
            this.code = code;
        }
    }
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddEmployeePositionResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddEmployeePositionResponse
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public LEmployeePositionInfo AddEmployeePositionResult;

        public AddEmployeePositionResponse()
        {
        }

        public AddEmployeePositionResponse(LEmployeePositionInfo AddEmployeePositionResult)
        {
            this.AddEmployeePositionResult = AddEmployeePositionResult;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddEmployeePositionForIncidentResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddEmployeePositionForIncidentResponse
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public LEmployeePositionInfo AddEmployeePositionForIncidentResult;

        public AddEmployeePositionForIncidentResponse()
        {
        }

        public AddEmployeePositionForIncidentResponse(LEmployeePositionInfo AddEmployeePositionForIncidentResult)
        {
            this.AddEmployeePositionForIncidentResult = AddEmployeePositionForIncidentResult;
        }
    }
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "SaveEmployeePositionForIncidentResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class SaveEmployeePositionForIncidentResponse
    {

        public SaveEmployeePositionForIncidentResponse()
        {
        }
    }
}
