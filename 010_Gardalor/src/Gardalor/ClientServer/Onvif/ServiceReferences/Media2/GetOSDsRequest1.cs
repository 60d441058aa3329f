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
    [MessageContract(WrapperName = "GetOSDs", WrapperNamespace = "http://www.onvif.org/ver20/media/wsdl", IsWrapped = true)]
    internal class GetOSDsRequest1
    {

        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 0)]
        public string OSDToken;

        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 1)]
        public string ConfigurationToken;

        public GetOSDsRequest1()
        {
        }

        public GetOSDsRequest1(string OSDToken, string ConfigurationToken)
        {
            this.OSDToken = OSDToken;
            this.ConfigurationToken = ConfigurationToken;
        }
    }
}
