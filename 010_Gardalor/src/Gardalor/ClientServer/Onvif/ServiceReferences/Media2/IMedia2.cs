namespace Gardalor.ClientServer.Onvif.ServiceReferences.Media2 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver20/media/wsdl", ConfigurationName="Media2", Name="Media2")]
    internal interface IMedia2 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetServiceCapabilities")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Capabilities")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.Capabilities2 GetServiceCapabilities();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/CreateProfile")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Token")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.CreateProfileResponse CreateProfile(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.CreateProfileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetProfiles")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Profiles")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetProfilesResponse1 GetProfiles(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetProfilesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/AddConfiguration")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.AddConfigurationResponse AddConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.AddConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/RemoveConfiguration")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.RemoveConfigurationResponse RemoveConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.RemoveConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/DeleteProfile")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void DeleteProfile(string Token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetVideoSourceConfigurations")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Configurations")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetVideoSourceConfigurationsResponse1 GetVideoSourceConfigurations(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetVideoSourceConfigurationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetVideoEncoderConfigurations")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Configurations")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetVideoEncoderConfigurationsResponse1 GetVideoEncoderConfigurations(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetVideoEncoderConfigurationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetAudioSourceConfigurations")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Configurations")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAudioSourceConfigurationsResponse1 GetAudioSourceConfigurations(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAudioSourceConfigurationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetAudioEncoderConfigurations")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Configurations")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAudioEncoderConfigurationsResponse1 GetAudioEncoderConfigurations(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAudioEncoderConfigurationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetAnalyticsConfigurations")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Configurations")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAnalyticsConfigurationsResponse GetAnalyticsConfigurations(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAnalyticsConfigurationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetMetadataConfigurations")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Configurations")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetMetadataConfigurationsResponse1 GetMetadataConfigurations(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetMetadataConfigurationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetAudioOutputConfigurations")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Configurations")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAudioOutputConfigurationsResponse1 GetAudioOutputConfigurations(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAudioOutputConfigurationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetAudioDecoderConfigurations")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Configurations")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAudioDecoderConfigurationsResponse1 GetAudioDecoderConfigurations(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAudioDecoderConfigurationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/SetVideoSourceConfiguration")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void SetVideoSourceConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.VideoSourceConfiguration Configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/SetVideoEncoderConfiguration")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void SetVideoEncoderConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.VideoEncoder2Configuration Configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/SetAudioSourceConfiguration")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void SetAudioSourceConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioSourceConfiguration Configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/SetAudioEncoderConfiguration")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void SetAudioEncoderConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioEncoder2Configuration Configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/SetMetadataConfiguration")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void SetMetadataConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.MetadataConfiguration Configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/SetAudioOutputConfiguration")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void SetAudioOutputConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioOutputConfiguration Configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/SetAudioDecoderConfiguration")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void SetAudioDecoderConfiguration(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioDecoderConfiguration Configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetVideoSourceConfigurationOptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.VideoSourceConfigurationOptions GetVideoSourceConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetVideoEncoderConfigurationOptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetVideoEncoderConfigurationOptionsResponse GetVideoEncoderConfigurationOptions(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetVideoEncoderConfigurationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetAudioSourceConfigurationOptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioSourceConfigurationOptions GetAudioSourceConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetAudioEncoderConfigurationOptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAudioEncoderConfigurationOptionsResponse GetAudioEncoderConfigurationOptions(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAudioEncoderConfigurationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetMetadataConfigurationOptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.MetadataConfigurationOptions GetMetadataConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetAudioOutputConfigurationOptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.AudioOutputConfigurationOptions GetAudioOutputConfigurationOptions(string ConfigurationToken, string ProfileToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetAudioDecoderConfigurationOptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAudioDecoderConfigurationOptionsResponse GetAudioDecoderConfigurationOptions(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetAudioDecoderConfigurationOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetVideoEncoderInstances")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Info")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.EncoderInstanceInfo GetVideoEncoderInstances(string ConfigurationToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetStreamUri")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Uri")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetStreamUriResponse GetStreamUri(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetStreamUriRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/StartMulticastStreaming")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void StartMulticastStreaming(string ProfileToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/StopMulticastStreaming")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void StopMulticastStreaming(string ProfileToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/SetSynchronizationPoint")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void SetSynchronizationPoint(string ProfileToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetSnapshotUri")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Uri")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetSnapshotUriResponse GetSnapshotUri(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetSnapshotUriRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetVideoSourceModes")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="VideoSourceModes")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetVideoSourceModesResponse1 GetVideoSourceModes(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetVideoSourceModesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/SetVideoSourceMode")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Reboot")]
        bool SetVideoSourceMode(string VideoSourceToken, string VideoSourceModeToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetOSDs")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="OSDs")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetOSDsResponse1 GetOSDs(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetOSDsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetOSDOptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="OSDOptions")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Schema.OSDConfigurationOptions GetOSDOptions(string ConfigurationToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/SetOSD")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void SetOSD(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.OSDConfiguration OSD);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/CreateOSD")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="OSDToken")]
        string CreateOSD(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.OSDConfiguration OSD);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/DeleteOSD")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void DeleteOSD(string OSDToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetMasks")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Masks")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetMasksResponse GetMasks(Gardalor.ClientServer.Onvif.ServiceReferences.Media2.GetMasksRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/GetMaskOptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Options")]
        Gardalor.ClientServer.Onvif.ServiceReferences.Media2.MaskOptions GetMaskOptions(string ConfigurationToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/SetMask")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void SetMask(Mask Mask);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/CreateMask")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        [return: System.ServiceModel.MessageParameter(Name="Token")]
        string CreateMask(Mask Mask);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/media/wsdl/DeleteMask")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.DeviceEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Gardalor.ClientServer.Onvif.ServiceReferences.Schema.ConfigurationEntity))]
        void DeleteMask(string Token);
    }
}
