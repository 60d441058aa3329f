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
    [MessageContract(WrapperName = "GetVideoSourceModesResponse", WrapperNamespace = "http://www.onvif.org/ver20/media/wsdl", IsWrapped = true)]
    internal class GetVideoSourceModesResponse1
    {

        [XmlElement("VideoSourceModes")]
        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 0)]
        public VideoSourceMode1[] VideoSourceModes;

        public GetVideoSourceModesResponse1()
        {
        }

        public GetVideoSourceModesResponse1(VideoSourceMode1[] VideoSourceModes)
        {
            this.VideoSourceModes = VideoSourceModes;
        }
    }
}
