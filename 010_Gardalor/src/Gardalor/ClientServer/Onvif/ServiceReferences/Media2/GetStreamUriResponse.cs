using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Gardalor.ClientServer.Onvif.ServiceReferences.Media2
{
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperNamespace = "http://www.onvif.org/ver20/media/wsdl", WrapperName = "GetStreamUriResponse", IsWrapped = true)]
    internal class GetStreamUriResponse
    {

        [XmlElement(DataType = "anyURI")]
        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 0)]
        public string Uri;

        public GetStreamUriResponse()
        {
        }

        public GetStreamUriResponse(string Uri)
        {
            this.Uri = Uri;
        }
    }
}
