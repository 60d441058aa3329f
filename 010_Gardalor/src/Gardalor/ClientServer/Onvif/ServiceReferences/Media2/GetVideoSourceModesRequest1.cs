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
    [MessageContract(WrapperName = "GetVideoSourceModes", WrapperNamespace = "http://www.onvif.org/ver20/media/wsdl", IsWrapped = true)]
    internal class GetVideoSourceModesRequest1
    {

        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 0)]
        public string VideoSourceToken;

        public GetVideoSourceModesRequest1()
        {
        }

        public GetVideoSourceModesRequest1(string VideoSourceToken)
        {
            this.VideoSourceToken = VideoSourceToken;
        }
    }
}
