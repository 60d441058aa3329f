using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using Gardalor.ClientServer.Onvif.ServiceReferences.Schema;

namespace Gardalor.ClientServer.Onvif.ServiceReferences.Media2
{
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "GetOSDsResponse", WrapperNamespace = "http://www.onvif.org/ver20/media/wsdl", IsWrapped = true)]
    internal class GetOSDsResponse1
    {

        [XmlElement("OSDs")]
        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 0)]
        public OSDConfiguration[] OSDs;

        public GetOSDsResponse1()
        {
        }

        public GetOSDsResponse1(OSDConfiguration[] OSDs)
        {
            this.OSDs = OSDs;
        }
    }
}
