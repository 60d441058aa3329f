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
    [MessageContract(WrapperNamespace = "http://www.onvif.org/ver20/media/wsdl", WrapperName = "GetAudioOutputConfigurationsResponse", IsWrapped = true)]
    internal class GetAudioOutputConfigurationsResponse1
    {

        [XmlElement("Configurations")]
        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 0)]
        public AudioOutputConfiguration[] Configurations;

        public GetAudioOutputConfigurationsResponse1()
        {
        }

        public GetAudioOutputConfigurationsResponse1(AudioOutputConfiguration[] Configurations)
        {
            this.Configurations = Configurations;
        }
    }
}
