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
    [MessageContract(WrapperNamespace = "http://www.onvif.org/ver20/media/wsdl", WrapperName = "GetSnapshotUriResponse", IsWrapped = true)]
    internal class GetSnapshotUriResponse
    {

        [XmlElement(DataType = "anyURI")]
        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 0)]
        public string Uri;

        public GetSnapshotUriResponse()
        {
        }

        public GetSnapshotUriResponse(string Uri)
        {
            this.Uri = Uri;
        }
    }
}
