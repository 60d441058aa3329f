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
    [MessageContract(WrapperName = "GetMasksResponse", WrapperNamespace = "http://www.onvif.org/ver20/media/wsdl", IsWrapped = true)]
    internal class GetMasksResponse
    {

        [XmlElement("Masks")]
        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 0)]
        public Mask[] Masks;

        public GetMasksResponse()
        {
        }

        public GetMasksResponse(Mask[] Masks)
        {
            this.Masks = Masks;
        }
    }
}
