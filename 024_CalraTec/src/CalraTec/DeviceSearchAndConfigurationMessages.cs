namespace CalraTec {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OpenKeyKeeperDoor", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class OpenKeyKeeperDoorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string controllerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string cabinetId;
        
        public OpenKeyKeeperDoorRequest() {
        }
        
        public OpenKeyKeeperDoorRequest(string deviceServerId, string controllerID, string cabinetId) {
            this.deviceServerId = deviceServerId;
            this.controllerID = controllerID;
            this.cabinetId = cabinetId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="OpenKeyKeeperDoorResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class OpenKeyKeeperDoorResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.KeyKeeperCommandResult OpenKeyKeeperDoorResult;
        
        public OpenKeyKeeperDoorResponse() {
        }
        
        public OpenKeyKeeperDoorResponse(CalraTec.KeyKeeperCommandResult OpenKeyKeeperDoorResult) {
            this.OpenKeyKeeperDoorResult = OpenKeyKeeperDoorResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadNUUOConfiguration", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LoadNUUOConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string login;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public int port;
        
        public LoadNUUOConfigurationRequest() {
        }
        
        public LoadNUUOConfigurationRequest(string deviceServerId, string ip, string login, string password, int port) {
            this.deviceServerId = deviceServerId;
            this.ip = ip;
            this.login = login;
            this.password = password;
            this.port = port;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadNUUOConfigurationResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LoadNUUOConfigurationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CalraTec.NUUOArchiveServerCollectionResult LoadNUUOConfigurationResult;
        
        public LoadNUUOConfigurationResponse() {
        }
        
        public LoadNUUOConfigurationResponse(CalraTec.NUUOArchiveServerCollectionResult LoadNUUOConfigurationResult) {
            this.LoadNUUOConfigurationResult = LoadNUUOConfigurationResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadTrassirConfiguration", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LoadTrassirConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public int port;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string login;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string passwordSDK;
        
        public LoadTrassirConfigurationRequest() {
        }
        
        public LoadTrassirConfigurationRequest(string deviceServerId, string ip, int port, string login, string password, string passwordSDK) {
            this.deviceServerId = deviceServerId;
            this.ip = ip;
            this.port = port;
            this.login = login;
            this.password = password;
            this.passwordSDK = passwordSDK;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadTrassirConfigurationResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LoadTrassirConfigurationResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.TrassirIntegrationResult LoadTrassirConfigurationResult;
        
        public LoadTrassirConfigurationResponse() {
        }
        
        public LoadTrassirConfigurationResponse(CalraTec.TrassirIntegrationResult LoadTrassirConfigurationResult) {
            this.LoadTrassirConfigurationResult = LoadTrassirConfigurationResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadServerConfiguration", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LoadServerConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string serverName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string password;
        
        public LoadServerConfigurationRequest() {
        }
        
        public LoadServerConfigurationRequest(string deviceServerId, string serverName, string password) {
            this.deviceServerId = deviceServerId;
            this.serverName = serverName;
            this.password = password;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadServerConfigurationResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LoadServerConfigurationResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.BranorelCameraCollectionResult LoadServerConfigurationResult;
        
        public LoadServerConfigurationResponse() {
        }
        
        public LoadServerConfigurationResponse(CalraTec.BranorelCameraCollectionResult LoadServerConfigurationResult) {
            this.LoadServerConfigurationResult = LoadServerConfigurationResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadPersonalCabinetConfiguration", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LoadPersonalCabinetConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string login;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string password;
        
        public LoadPersonalCabinetConfigurationRequest() {
        }
        
        public LoadPersonalCabinetConfigurationRequest(string deviceServerId, string login, string password) {
            this.deviceServerId = deviceServerId;
            this.login = login;
            this.password = password;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadPersonalCabinetConfigurationResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LoadPersonalCabinetConfigurationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CalraTec.BranorelRemoteServerCollectionResult LoadPersonalCabinetConfigurationResult;
        
        public LoadPersonalCabinetConfigurationResponse() {
        }
        
        public LoadPersonalCabinetConfigurationResponse(CalraTec.BranorelRemoteServerCollectionResult LoadPersonalCabinetConfigurationResult) {
            this.LoadPersonalCabinetConfigurationResult = LoadPersonalCabinetConfigurationResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BroadcastFindBasIpDevices", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class BroadcastFindBasIpDevicesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        
        public BroadcastFindBasIpDevicesRequest() {
        }
        
        public BroadcastFindBasIpDevicesRequest(string deviceServerId) {
            this.deviceServerId = deviceServerId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BroadcastFindBasIpDevicesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class BroadcastFindBasIpDevicesResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FindBasIpIntercomResult BroadcastFindBasIpDevicesResult;
        
        public BroadcastFindBasIpDevicesResponse() {
        }
        
        public BroadcastFindBasIpDevicesResponse(CalraTec.FindBasIpIntercomResult BroadcastFindBasIpDevicesResult) {
            this.BroadcastFindBasIpDevicesResult = BroadcastFindBasIpDevicesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindUsbCanConverters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FindUsbCanConvertersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        
        public FindUsbCanConvertersRequest() {
        }
        
        public FindUsbCanConvertersRequest(string deviceServerId) {
            this.deviceServerId = deviceServerId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindUsbCanConvertersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FindUsbCanConvertersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CalraTec.FindConvertersResult FindUsbCanConvertersResult;
        
        public FindUsbCanConvertersResponse() {
        }
        
        public FindUsbCanConvertersResponse(CalraTec.FindConvertersResult FindUsbCanConvertersResult) {
            this.FindUsbCanConvertersResult = FindUsbCanConvertersResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BroadcastFindLanConverters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class BroadcastFindLanConvertersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        
        public BroadcastFindLanConvertersRequest() {
        }
        
        public BroadcastFindLanConvertersRequest(string deviceServerId) {
            this.deviceServerId = deviceServerId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BroadcastFindLanConvertersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class BroadcastFindLanConvertersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Drive" +
            "r.CanDriversViaUsbConverter")]
        public CalraTec.LanCanConverter[] BroadcastFindLanConvertersResult;
        
        public BroadcastFindLanConvertersResponse() {
        }
        
        public BroadcastFindLanConvertersResponse(CalraTec.LanCanConverter[] BroadcastFindLanConvertersResult) {
            this.BroadcastFindLanConvertersResult = BroadcastFindLanConvertersResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindLanConverter", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FindLanConverterRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Net.IPAddress address;
        
        public FindLanConverterRequest() {
        }
        
        public FindLanConverterRequest(string deviceServerId, System.Net.IPAddress address) {
            this.deviceServerId = deviceServerId;
            this.address = address;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindLanConverterResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FindLanConverterResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.LanCanConverter FindLanConverterResult;
        
        public FindLanConverterResponse() {
        }
        
        public FindLanConverterResponse(CalraTec.LanCanConverter FindLanConverterResult) {
            this.FindLanConverterResult = FindLanConverterResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindCanControllersViaCanConverter", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FindCanControllersViaCanConverterRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Drive" +
            "r.CanDriversViaUsbConverter")]
        public CalraTec.CanConverterAddress[] converters;
        
        public FindCanControllersViaCanConverterRequest() {
        }
        
        public FindCanControllersViaCanConverterRequest(string deviceServerId, CalraTec.CanConverterAddress[] converters) {
            this.deviceServerId = deviceServerId;
            this.converters = converters;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindCanControllersViaCanConverterResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FindCanControllersViaCanConverterResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FindControllersResult FindCanControllersViaCanConverterResult;
        
        public FindCanControllersViaCanConverterResponse() {
        }
        
        public FindCanControllersViaCanConverterResponse(CalraTec.FindControllersResult FindCanControllersViaCanConverterResult) {
            this.FindCanControllersViaCanConverterResult = FindCanControllersViaCanConverterResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDevicesAddressBySidViaCanConverter", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SetDevicesAddressBySidViaCanConverterRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Drive" +
            "r.CanDriversViaUsbConverter")]
        public CalraTec.CanDeviceNetConfig[] devices;
        
        public SetDevicesAddressBySidViaCanConverterRequest() {
        }
        
        public SetDevicesAddressBySidViaCanConverterRequest(string deviceServerId, CalraTec.CanDeviceNetConfig[] devices) {
            this.deviceServerId = deviceServerId;
            this.devices = devices;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDevicesAddressBySidViaCanConverterResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SetDevicesAddressBySidViaCanConverterResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.SetDevicesAddressBySidResult SetDevicesAddressBySidViaCanConverterResult;
        
        public SetDevicesAddressBySidViaCanConverterResponse() {
        }
        
        public SetDevicesAddressBySidViaCanConverterResponse(CalraTec.SetDevicesAddressBySidResult SetDevicesAddressBySidViaCanConverterResult) {
            this.SetDevicesAddressBySidViaCanConverterResult = SetDevicesAddressBySidViaCanConverterResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetNetworkConfigurationToDevice", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SetNetworkConfigurationToDeviceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public ulong MacAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CalraTec.NetConfiguration newConfiguration;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Net.IPAddress address;
        
        public SetNetworkConfigurationToDeviceRequest() {
        }
        
        public SetNetworkConfigurationToDeviceRequest(ulong MacAddress, CalraTec.NetConfiguration newConfiguration, System.Net.IPAddress address) {
            this.MacAddress = MacAddress;
            this.newConfiguration = newConfiguration;
            this.address = address;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetNetworkConfigurationToDeviceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SetNetworkConfigurationToDeviceResponse {
        
        public SetNetworkConfigurationToDeviceResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetControllerConfigurationsViaCanConverter", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class GetControllerConfigurationsViaCanConverterRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Drive" +
            "r.CanDriversViaUsbConverter")]
        public CalraTec.CanDeviceNetConfig[] devices;
        
        public GetControllerConfigurationsViaCanConverterRequest() {
        }
        
        public GetControllerConfigurationsViaCanConverterRequest(string deviceServerId, CalraTec.CanDeviceNetConfig[] devices) {
            this.deviceServerId = deviceServerId;
            this.devices = devices;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetControllerConfigurationsViaCanConverterResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class GetControllerConfigurationsViaCanConverterResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.GetControllerConfigurationsResult GetControllerConfigurationsViaCanConverterResult;
        
        public GetControllerConfigurationsViaCanConverterResponse() {
        }
        
        public GetControllerConfigurationsViaCanConverterResponse(CalraTec.GetControllerConfigurationsResult GetControllerConfigurationsViaCanConverterResult) {
            this.GetControllerConfigurationsViaCanConverterResult = GetControllerConfigurationsViaCanConverterResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddNestedCell", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AddNestedCellRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string parentCellId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entit" +
            "y.ScreenLayout")]
        public CalraTec.ScreenCellSaveData[] saveData;
        
        public AddNestedCellRequest() {
        }
        
        public AddNestedCellRequest(string parentCellId, CalraTec.ScreenCellSaveData[] saveData) {
            this.parentCellId = parentCellId;
            this.saveData = saveData;
        }
    }
}
