namespace Gardalor.ClientServer.Onvif.ServiceReferences.Media {
    using System;
    using System.ServiceModel;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/media/wsdl", ConfigurationName="Media", Name="Media2")]
    internal interface IMedia {
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetServiceCapabilities")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Capabilities")]
        Capabilities GetServiceCapabilities();
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetVideoSources")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="VideoSources")]
        GetVideoSourcesResponse GetVideoSources(GetVideoSourcesRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioSources")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="AudioSources")]
        GetAudioSourcesResponse GetAudioSources(GetAudioSourcesRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioOutputs")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="AudioOutputs")]
        GetAudioOutputsResponse GetAudioOutputs(GetAudioOutputsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/CreateProfile")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Profile")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.Profile CreateProfile(string Name, string Token);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetProfile")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Profile")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.Profile GetProfile(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetProfiles")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Profiles")]
        GetProfilesResponse GetProfiles(GetProfilesRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/AddVideoEncoderConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void AddVideoEncoderConfiguration(string ProfileToken, string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/RemoveVideoEncoderConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void RemoveVideoEncoderConfiguration(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/AddVideoSourceConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void AddVideoSourceConfiguration(string ProfileToken, string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/RemoveVideoSourceConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void RemoveVideoSourceConfiguration(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/AddAudioEncoderConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void AddAudioEncoderConfiguration(string ProfileToken, string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/RemoveAudioEncoderConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void RemoveAudioEncoderConfiguration(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/AddAudioSourceConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void AddAudioSourceConfiguration(string ProfileToken, string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/RemoveAudioSourceConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void RemoveAudioSourceConfiguration(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/AddPTZConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void AddPTZConfiguration(string ProfileToken, string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/RemovePTZConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void RemovePTZConfiguration(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/AddVideoAnalyticsConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void AddVideoAnalyticsConfiguration(string ProfileToken, string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/RemoveVideoAnalyticsConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void RemoveVideoAnalyticsConfiguration(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/AddMetadataConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void AddMetadataConfiguration(string ProfileToken, string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/RemoveMetadataConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void RemoveMetadataConfiguration(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/AddAudioOutputConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void AddAudioOutputConfiguration(string ProfileToken, string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/RemoveAudioOutputConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void RemoveAudioOutputConfiguration(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/AddAudioDecoderConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void AddAudioDecoderConfiguration(string ProfileToken, string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/RemoveAudioDecoderConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void RemoveAudioDecoderConfiguration(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/DeleteProfile")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void DeleteProfile(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetVideoSourceConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetVideoSourceConfigurationsResponse GetVideoSourceConfigurations(GetVideoSourceConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetVideoEncoderConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetVideoEncoderConfigurationsResponse GetVideoEncoderConfigurations(GetVideoEncoderConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioSourceConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetAudioSourceConfigurationsResponse GetAudioSourceConfigurations(GetAudioSourceConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioEncoderConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetAudioEncoderConfigurationsResponse GetAudioEncoderConfigurations(GetAudioEncoderConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetVideoAnalyticsConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetVideoAnalyticsConfigurationsResponse GetVideoAnalyticsConfigurations(GetVideoAnalyticsConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetMetadataConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetMetadataConfigurationsResponse GetMetadataConfigurations(GetMetadataConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioOutputConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetAudioOutputConfigurationsResponse GetAudioOutputConfigurations(GetAudioOutputConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioDecoderConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetAudioDecoderConfigurationsResponse GetAudioDecoderConfigurations(GetAudioDecoderConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetVideoSourceConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.VideoSourceConfiguration GetVideoSourceConfiguration(string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetVideoEncoderConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.VideoEncoderConfiguration GetVideoEncoderConfiguration(string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioSourceConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioSourceConfiguration GetAudioSourceConfiguration(string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioEncoderConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioEncoderConfiguration GetAudioEncoderConfiguration(string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetVideoAnalyticsConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.VideoAnalyticsConfiguration GetVideoAnalyticsConfiguration(string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetMetadataConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.MetadataConfiguration GetMetadataConfiguration(string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioOutputConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioOutputConfiguration GetAudioOutputConfiguration(string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioDecoderConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configuration")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioDecoderConfiguration GetAudioDecoderConfiguration(string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetCompatibleVideoEncoderConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleVideoEncoderConfigurationsResponse GetCompatibleVideoEncoderConfigurations(GetCompatibleVideoEncoderConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetCompatibleVideoSourceConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleVideoSourceConfigurationsResponse GetCompatibleVideoSourceConfigurations(GetCompatibleVideoSourceConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetCompatibleAudioEncoderConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleAudioEncoderConfigurationsResponse GetCompatibleAudioEncoderConfigurations(GetCompatibleAudioEncoderConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetCompatibleAudioSourceConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleAudioSourceConfigurationsResponse GetCompatibleAudioSourceConfigurations(GetCompatibleAudioSourceConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetCompatibleVideoAnalyticsConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleVideoAnalyticsConfigurationsResponse GetCompatibleVideoAnalyticsConfigurations(GetCompatibleVideoAnalyticsConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetCompatibleMetadataConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleMetadataConfigurationsResponse GetCompatibleMetadataConfigurations(GetCompatibleMetadataConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetCompatibleAudioOutputConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleAudioOutputConfigurationsResponse GetCompatibleAudioOutputConfigurations(GetCompatibleAudioOutputConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetCompatibleAudioDecoderConfigurations")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Configurations")]
        GetCompatibleAudioDecoderConfigurationsResponse GetCompatibleAudioDecoderConfigurations(GetCompatibleAudioDecoderConfigurationsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/SetVideoSourceConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void SetVideoSourceConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.VideoSourceConfiguration Configuration, bool ForcePersistence);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/SetVideoEncoderConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void SetVideoEncoderConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.VideoEncoderConfiguration Configuration, bool ForcePersistence);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/SetAudioSourceConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void SetAudioSourceConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioSourceConfiguration Configuration, bool ForcePersistence);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/SetAudioEncoderConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void SetAudioEncoderConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioEncoderConfiguration Configuration, bool ForcePersistence);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/SetVideoAnalyticsConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void SetVideoAnalyticsConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.VideoAnalyticsConfiguration Configuration, bool ForcePersistence);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/SetMetadataConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void SetMetadataConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.MetadataConfiguration Configuration, bool ForcePersistence);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/SetAudioOutputConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void SetAudioOutputConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioOutputConfiguration Configuration, bool ForcePersistence);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/SetAudioDecoderConfiguration")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void SetAudioDecoderConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioDecoderConfiguration Configuration, bool ForcePersistence);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetVideoSourceConfigurationOptions")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.VideoSourceConfigurationOptions GetVideoSourceConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetVideoEncoderConfigurationOptions")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.VideoEncoderConfigurationOptions GetVideoEncoderConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioSourceConfigurationOptions")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioSourceConfigurationOptions GetAudioSourceConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioEncoderConfigurationOptions")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioEncoderConfigurationOptions GetAudioEncoderConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetMetadataConfigurationOptions")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.MetadataConfigurationOptions GetMetadataConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioOutputConfigurationOptions")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioOutputConfigurationOptions GetAudioOutputConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetAudioDecoderConfigurationOptions")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioDecoderConfigurationOptions GetAudioDecoderConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetGuaranteedNumberOfVideoEncoderInstances")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="TotalNumber")]
        int GetGuaranteedNumberOfVideoEncoderInstances(out int JPEG, out int H264, out int MPEG4, string ConfigurationToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetStreamUri")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="MediaUri")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.MediaUri GetStreamUri(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.StreamSetup StreamSetup, string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/StartMulticastStreaming")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void StartMulticastStreaming(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/StopMulticastStreaming")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void StopMulticastStreaming(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/SetSynchronizationPoint")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        void SetSynchronizationPoint(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetSnapshotUri")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="MediaUri")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.MediaUri GetSnapshotUri(string ProfileToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetVideoSourceModes")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="VideoSourceModes")]
        GetVideoSourceModesResponse GetVideoSourceModes(GetVideoSourceModesRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/SetVideoSourceMode")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Reboot")]
        bool SetVideoSourceMode(string VideoSourceToken, string VideoSourceModeToken);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetOSDs")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="OSDs")]
        GetOSDsResponse GetOSDs(GetOSDsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetOSD")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="OSD")]
        GetOSDResponse GetOSD(GetOSDRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/GetOSDOptions")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="OSDOptions")]
        GetOSDOptionsResponse GetOSDOptions(GetOSDOptionsRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/SetOSD")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        SetOSDResponse SetOSD(SetOSDRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/CreateOSD")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="OSDToken")]
        CreateOSDResponse CreateOSD(CreateOSDRequest request);
        
        [OperationContractAttribute(Action="http://www.onvif.org/ver10/media/wsdl/DeleteOSD")]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [XmlSerializerFormatAttribute()]
        DeleteOSDResponse DeleteOSD(DeleteOSDRequest request);
    }
}
