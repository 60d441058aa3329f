using System.ServiceModel;
using Gardalor.ClientServer.Onvif.ServiceReferences.Schema;

namespace Gardalor.ClientServer.Onvif.ServiceReferences.AnalyticsDevice
{
    /// <summary>
    /// The ONVIF analytics device service as AnalyticsDeviceService answers it: its engines, engine
    /// controls and inputs, their analytics configuration and the stream an engine control analyses.
    /// </summary>
    [ServiceContract(Namespace = "http://www.onvif.org/ver10/analyticsdevice/wsdl", Name = "AnalyticsDevicePort")]
    internal interface IAnalyticsDevicePort
    {
        [OperationContract(Action = "http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngineControl")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "Configuration")]
        AnalyticsEngineControl GetAnalyticsEngineControl(string ConfigurationToken);

        [OperationContract(Action = "http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngineControls")]
        [XmlSerializerFormat]
        GetAnalyticsEngineControlsResponse GetAnalyticsEngineControls(GetAnalyticsEngineControlsRequest request);

        [OperationContract(Action = "http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngine")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "Configuration")]
        AnalyticsEngine GetAnalyticsEngine(string ConfigurationToken);

        [OperationContract(Action = "http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngines")]
        [XmlSerializerFormat]
        GetAnalyticsEnginesResponse GetAnalyticsEngines(GetAnalyticsEnginesRequest request);

        [OperationContract(Action = "http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngineInput")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "Configuration")]
        AnalyticsEngineInput GetAnalyticsEngineInput(string ConfigurationToken);

        [OperationContract(Action = "http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsEngineInputs")]
        [XmlSerializerFormat]
        GetAnalyticsEngineInputsResponse GetAnalyticsEngineInputs(GetAnalyticsEngineInputsRequest request);

        [OperationContract(Action = "http://www.onvif.org/ver10/analyticsdevice/wsdl/GetAnalyticsDeviceStreamUri")]
        [XmlSerializerFormat]
        GetAnalyticsDeviceStreamUriResponse GetAnalyticsDeviceStreamUri(GetAnalyticsDeviceStreamUriRequest request);

        [OperationContract(Action = "http://www.onvif.org/ver10/analyticsdevice/wsdl/GetVideoAnalyticsConfiguration")]
        [XmlSerializerFormat]
        [return: MessageParameter(Name = "Configuration")]
        VideoAnalyticsConfiguration GetVideoAnalyticsConfiguration(string ConfigurationToken);
    }

    [MessageContract(WrapperName = "GetAnalyticsEngines", WrapperNamespace = "http://www.onvif.org/ver10/analyticsdevice/wsdl", IsWrapped = true)]
    internal class GetAnalyticsEnginesRequest
    {
    }
}
