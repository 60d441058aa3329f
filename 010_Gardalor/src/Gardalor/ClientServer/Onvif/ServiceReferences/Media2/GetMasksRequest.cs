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
    [MessageContract(WrapperName = "GetMasks", WrapperNamespace = "http://www.onvif.org/ver20/media/wsdl", IsWrapped = true)]
    internal class GetMasksRequest
    {

        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 0)]
        public string Token;

        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 1)]
        public string ConfigurationToken;

        public GetMasksRequest()
        {
        }

        public GetMasksRequest(string Token, string ConfigurationToken)
        {
            this.Token = Token;
            this.ConfigurationToken = ConfigurationToken;
        }
    }
}
