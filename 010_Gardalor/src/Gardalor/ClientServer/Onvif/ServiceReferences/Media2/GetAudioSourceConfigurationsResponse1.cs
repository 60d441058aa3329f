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
    [MessageContract(WrapperNamespace = "http://www.onvif.org/ver20/media/wsdl", WrapperName = "GetAudioSourceConfigurationsResponse", IsWrapped = true)]
    internal class GetAudioSourceConfigurationsResponse1
    {

        [XmlElement("Configurations")]
        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 0)]
        public AudioSourceConfiguration[] Configurations;

        public GetAudioSourceConfigurationsResponse1()
        {
        }

        public GetAudioSourceConfigurationsResponse1(AudioSourceConfiguration[] Configurations)
        {
            this.Configurations = Configurations;
        }
    }
}
