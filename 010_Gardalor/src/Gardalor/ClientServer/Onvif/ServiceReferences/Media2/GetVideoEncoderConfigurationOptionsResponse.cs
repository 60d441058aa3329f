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
    [MessageContract(WrapperNamespace = "http://www.onvif.org/ver20/media/wsdl", WrapperName = "GetVideoEncoderConfigurationOptionsResponse", IsWrapped = true)]
    internal class GetVideoEncoderConfigurationOptionsResponse
    {

        [XmlElement("Options")]
        [MessageBodyMember(Namespace = "http://www.onvif.org/ver20/media/wsdl", Order = 0)]
        public VideoEncoder2ConfigurationOptions[] Options;

        public GetVideoEncoderConfigurationOptionsResponse()
        {
        }

        public GetVideoEncoderConfigurationOptionsResponse(VideoEncoder2ConfigurationOptions[] Options)
        {
            this.Options = Options;
        }
    }
}
