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
    [MessageContract(WrapperNamespace = "http://www.onvif.org/ver20/media/wsdl", WrapperName = "GetAudioDecoderConfigurationsResponse", IsWrapped = true)]
    internal class GetAudioDecoderConfigurationsResponse1
    {

        [XmlElement("Configurations")]
        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 0)]
        public AudioDecoderConfiguration[] Configurations;

        public GetAudioDecoderConfigurationsResponse1()
        {
        }

        public GetAudioDecoderConfigurationsResponse1(AudioDecoderConfiguration[] Configurations)
        {
            this.Configurations = Configurations;
        }
    }
}
