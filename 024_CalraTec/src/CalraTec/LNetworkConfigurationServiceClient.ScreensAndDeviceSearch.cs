/*
 * Gives callers of the network configuration service ordinary method calls for importing
 * video-server setups, discovering intercoms and CAN converters, pushing network settings to
 * devices, editing screens and their cells, and managing e-mail addresses, tags and variables.
 * Most operations come as a pair. One is an explicit interface member that passes a message object
 * straight to the WCF channel owned by ClientBase. The other is a public overload that packs loose
 * arguments into that message and calls back through the interface. Synchronous overloads return
 * just the result property of the response; asynchronous ones return the task for the whole
 * response message.
 */
namespace CalraTec
{
    using System.ComponentModel;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Threading.Tasks;

    public partial class LNetworkConfigurationServiceClient : ClientBase<ILNetworkConfigurationService>, ILNetworkConfigurationService
    {
        /// <summary>
        /// Fills a new request message one field at a time and sends it through the interface
        /// member that takes the request. The cast is what selects that member rather than this
        /// overload. Only the LoadNUUOConfigurationResult property of the response is handed back.
        /// Here the port is the last argument, while the Trassir overload puts it right after ip,
        /// so positional calls cannot be moved between the two without reordering.
        /// </summary>
        public NUUOArchiveServerCollectionResult LoadNUUOConfiguration(string deviceServerId, string ip, string login, string password, int port)
        {
            LoadNUUOConfigurationRequest request = new LoadNUUOConfigurationRequest();
            request.deviceServerId = deviceServerId;
            request.ip = ip;
            request.login = login;
            request.password = password;
            request.port = port;
            return ((ILNetworkConfigurationService)(this)).LoadNUUOConfiguration(request).LoadNUUOConfigurationResult;
        }
        
        /// <summary>
        /// The EditorBrowsable marking only hides this member from editor completion lists; it has
        /// no effect at run time. The message goes to base.Channel, the proxy that ClientBase
        /// creates, and the channel's task is returned without being awaited here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<LoadNUUOConfigurationResponse> ILNetworkConfigurationService.LoadNUUOConfigurationAsync(LoadNUUOConfigurationRequest request)
        {
            return base.Channel.LoadNUUOConfigurationAsync(request);
        }
        
        /// <summary>
        /// Builds the same request as the synchronous overload. It returns the task for the full
        /// LoadNUUOConfigurationResponse, so a caller has to read LoadNUUOConfigurationResult from
        /// the awaited value.
        /// </summary>
        public System.Threading.Tasks.Task<LoadNUUOConfigurationResponse> LoadNUUOConfigurationAsync(string deviceServerId, string ip, string login, string password, int port)
        {
            LoadNUUOConfigurationRequest request = new LoadNUUOConfigurationRequest();
            request.deviceServerId = deviceServerId;
            request.ip = ip;
            request.login = login;
            request.password = password;
            request.port = port;
            return ((ILNetworkConfigurationService)(this)).LoadNUUOConfigurationAsync(request);
        }

        /// <summary>
        /// Synchronous explicit member for the Trassir import. It returns the channel's response
        /// message as is, and the public overload below unwraps it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        LoadTrassirConfigurationResponse ILNetworkConfigurationService.LoadTrassirConfiguration(LoadTrassirConfigurationRequest request)
        {
            return base.Channel.LoadTrassirConfiguration(request);
        }

        /// <summary>
        /// Takes six values, in this order: deviceServerId, ip, port, login, password and
        /// passwordSDK. The separate passwordSDK travels beside the login password, and both are
        /// placed in the request exactly as given. Only LoadTrassirConfigurationResult is returned
        /// to the caller.
        /// </summary>
        public TrassirIntegrationResult LoadTrassirConfiguration(string deviceServerId, string ip, int port, string login, string password, string passwordSDK)
        {
            // The request fields are filled in the same order as the parameters. That order does
            // not matter for the message, but keeping it makes the sync and async builders easy to
            // compare.
            LoadTrassirConfigurationRequest request = new LoadTrassirConfigurationRequest();
            request.deviceServerId = deviceServerId;
            request.ip = ip;
            request.port = port;
            request.login = login;
            request.password = password;
            request.passwordSDK = passwordSDK;
            return ((ILNetworkConfigurationService)(this)).LoadTrassirConfiguration(request).LoadTrassirConfigurationResult;
        }
        
        /// <summary>
        /// Forwards the Trassir request to the channel and returns its task untouched, with no
        /// continuation or result extraction.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<LoadTrassirConfigurationResponse> ILNetworkConfigurationService.LoadTrassirConfigurationAsync(LoadTrassirConfigurationRequest request)
        {
            return base.Channel.LoadTrassirConfigurationAsync(request);
        }
        
        /// <summary>
        /// Mirrors the synchronous Trassir overload field for field. The caller receives
        /// Task&lt;LoadTrassirConfigurationResponse&gt; and must unwrap
        /// LoadTrassirConfigurationResult itself.
        /// </summary>
        public System.Threading.Tasks.Task<LoadTrassirConfigurationResponse> LoadTrassirConfigurationAsync(string deviceServerId, string ip, int port, string login, string password, string passwordSDK)
        {
            LoadTrassirConfigurationRequest request = new LoadTrassirConfigurationRequest();
            request.deviceServerId = deviceServerId;
            request.ip = ip;
            request.port = port;
            request.login = login;
            request.password = password;
            request.passwordSDK = passwordSDK;
            return ((ILNetworkConfigurationService)(this)).LoadTrassirConfigurationAsync(request);
        }

        /// <summary>
        /// Explicit synchronous member for LoadServerConfiguration. It forwards the message
        /// unchanged to the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        LoadServerConfigurationResponse ILNetworkConfigurationService.LoadServerConfiguration(LoadServerConfigurationRequest request)
        {
            return base.Channel.LoadServerConfiguration(request);
        }

        /// <summary>
        /// Despite the generic name, the result type here is the Branorel camera collection. The
        /// server is addressed by name and password, not by IP and port.
        /// </summary>
        public BranorelCameraCollectionResult LoadServerConfiguration(string deviceServerId, string serverName, string password)
        {
            // Only three fields are set here: deviceServerId, serverName and password. The request
            // carries no ip or port, unlike the NUUO and Trassir loaders above.
            LoadServerConfigurationRequest request = new LoadServerConfigurationRequest();
            request.deviceServerId = deviceServerId;
            request.serverName = serverName;
            request.password = password;
            return ((ILNetworkConfigurationService)(this)).LoadServerConfiguration(request).LoadServerConfigurationResult;
        }
        
        /// <summary>
        /// Returns the channel's task for the server configuration response directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<LoadServerConfigurationResponse> ILNetworkConfigurationService.LoadServerConfigurationAsync(LoadServerConfigurationRequest request)
        {
            return base.Channel.LoadServerConfigurationAsync(request);
        }
        
        /// <summary>
        /// Asynchronous twin of LoadServerConfiguration. The awaited response still holds the
        /// camera collection in LoadServerConfigurationResult, which this method does not extract.
        /// </summary>
        public System.Threading.Tasks.Task<LoadServerConfigurationResponse> LoadServerConfigurationAsync(string deviceServerId, string serverName, string password)
        {
            LoadServerConfigurationRequest request = new LoadServerConfigurationRequest();
            request.deviceServerId = deviceServerId;
            request.serverName = serverName;
            request.password = password;
            return ((ILNetworkConfigurationService)(this)).LoadServerConfigurationAsync(request);
        }

        /// <summary>
        /// Explicit synchronous member for the personal cabinet request. It passes the message to
        /// the channel unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        LoadPersonalCabinetConfigurationResponse ILNetworkConfigurationService.LoadPersonalCabinetConfiguration(LoadPersonalCabinetConfigurationRequest request)
        {
            return base.Channel.LoadPersonalCabinetConfiguration(request);
        }
        
        /// <summary>
        /// Sends deviceServerId, login and password, and returns a
        /// BranorelRemoteServerCollectionResult. That is a different type from the camera
        /// collection that LoadServerConfiguration returns, even though both calls send a password
        /// and deviceServerId.
        /// </summary>
        public BranorelRemoteServerCollectionResult LoadPersonalCabinetConfiguration(string deviceServerId, string login, string password)
        {
            LoadPersonalCabinetConfigurationRequest request = new LoadPersonalCabinetConfigurationRequest();
            request.deviceServerId = deviceServerId;
            request.login = login;
            request.password = password;
            return ((ILNetworkConfigurationService)(this)).LoadPersonalCabinetConfiguration(request).LoadPersonalCabinetConfigurationResult;
        }
        
        /// <summary>
        /// Hands the personal cabinet request to the channel and returns its task.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<LoadPersonalCabinetConfigurationResponse> ILNetworkConfigurationService.LoadPersonalCabinetConfigurationAsync(LoadPersonalCabinetConfigurationRequest request)
        {
            return base.Channel.LoadPersonalCabinetConfigurationAsync(request);
        }
        
        /// <summary>
        /// Builds the three-field request and returns the task for the whole response, not for the
        /// remote server collection inside it.
        /// </summary>
        public System.Threading.Tasks.Task<LoadPersonalCabinetConfigurationResponse> LoadPersonalCabinetConfigurationAsync(string deviceServerId, string login, string password)
        {
            LoadPersonalCabinetConfigurationRequest request = new LoadPersonalCabinetConfigurationRequest();
            request.deviceServerId = deviceServerId;
            request.login = login;
            request.password = password;
            return ((ILNetworkConfigurationService)(this)).LoadPersonalCabinetConfigurationAsync(request);
        }

        /// <summary>
        /// Explicit synchronous member for BAS-IP broadcast discovery. It forwards the request to
        /// the channel as is.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        BroadcastFindBasIpDevicesResponse ILNetworkConfigurationService.BroadcastFindBasIpDevices(BroadcastFindBasIpDevicesRequest request)
        {
            return base.Channel.BroadcastFindBasIpDevices(request);
        }
        
        /// <summary>
        /// The request is given nothing except deviceServerId: no address, range or timeout is set
        /// from this side. The FindBasIpIntercomResult taken from the response is what the caller
        /// gets back.
        /// </summary>
        public FindBasIpIntercomResult BroadcastFindBasIpDevices(string deviceServerId)
        {
            BroadcastFindBasIpDevicesRequest request = new BroadcastFindBasIpDevicesRequest();
            request.deviceServerId = deviceServerId;
            return ((ILNetworkConfigurationService)(this)).BroadcastFindBasIpDevices(request).BroadcastFindBasIpDevicesResult;
        }
        
        /// <summary>
        /// Returns the channel's task for the broadcast search without waiting on it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<BroadcastFindBasIpDevicesResponse> ILNetworkConfigurationService.BroadcastFindBasIpDevicesAsync(BroadcastFindBasIpDevicesRequest request)
        {
            return base.Channel.BroadcastFindBasIpDevicesAsync(request);
        }
        
        /// <summary>
        /// Async form of the BAS-IP search. Callers read BroadcastFindBasIpDevicesResult from the
        /// awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<BroadcastFindBasIpDevicesResponse> BroadcastFindBasIpDevicesAsync(string deviceServerId)
        {
            BroadcastFindBasIpDevicesRequest request = new BroadcastFindBasIpDevicesRequest();
            request.deviceServerId = deviceServerId;
            return ((ILNetworkConfigurationService)(this)).BroadcastFindBasIpDevicesAsync(request);
        }

        /// <summary>
        /// Explicit synchronous member for the USB CAN converter search. It forwards the request to
        /// the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        FindUsbCanConvertersResponse ILNetworkConfigurationService.FindUsbCanConverters(FindUsbCanConvertersRequest request)
        {
            return base.Channel.FindUsbCanConverters(request);
        }
        
        /// <summary>
        /// Like the broadcast search, this sets only deviceServerId on the request. The result is
        /// wrapped in FindConvertersResult rather than returned as a bare array.
        /// </summary>
        public FindConvertersResult FindUsbCanConverters(string deviceServerId)
        {
            FindUsbCanConvertersRequest request = new FindUsbCanConvertersRequest();
            request.deviceServerId = deviceServerId;
            return ((ILNetworkConfigurationService)(this)).FindUsbCanConverters(request).FindUsbCanConvertersResult;
        }
        
        /// <summary>
        /// Forwards the USB converter request and returns the channel's task unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FindUsbCanConvertersResponse> ILNetworkConfigurationService.FindUsbCanConvertersAsync(FindUsbCanConvertersRequest request)
        {
            return base.Channel.FindUsbCanConvertersAsync(request);
        }
        
        /// <summary>
        /// Async form. The task resolves to the full FindUsbCanConvertersResponse.
        /// </summary>
        public System.Threading.Tasks.Task<FindUsbCanConvertersResponse> FindUsbCanConvertersAsync(string deviceServerId)
        {
            FindUsbCanConvertersRequest request = new FindUsbCanConvertersRequest();
            request.deviceServerId = deviceServerId;
            return ((ILNetworkConfigurationService)(this)).FindUsbCanConvertersAsync(request);
        }

        /// <summary>
        /// Explicit synchronous member for the LAN converter broadcast. It forwards the request to
        /// the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        BroadcastFindLanConvertersResponse ILNetworkConfigurationService.BroadcastFindLanConverters(BroadcastFindLanConvertersRequest request)
        {
            return base.Channel.BroadcastFindLanConverters(request);
        }
        
        /// <summary>
        /// Unlike the other discovery calls, which return a result object, this one returns a bare
        /// LanCanConverter array taken from BroadcastFindLanConvertersResult. Any null or empty
        /// handling is therefore left to the caller.
        /// </summary>
        public LanCanConverter[] BroadcastFindLanConverters(string deviceServerId)
        {
            BroadcastFindLanConvertersRequest request = new BroadcastFindLanConvertersRequest();
            request.deviceServerId = deviceServerId;
            return ((ILNetworkConfigurationService)(this)).BroadcastFindLanConverters(request).BroadcastFindLanConvertersResult;
        }
        
        /// <summary>
        /// Returns the channel's task for the LAN broadcast request directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<BroadcastFindLanConvertersResponse> ILNetworkConfigurationService.BroadcastFindLanConvertersAsync(BroadcastFindLanConvertersRequest request)
        {
            return base.Channel.BroadcastFindLanConvertersAsync(request);
        }
        
        /// <summary>
        /// Async form of the LAN broadcast. The array sits in BroadcastFindLanConvertersResult of
        /// the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<BroadcastFindLanConvertersResponse> BroadcastFindLanConvertersAsync(string deviceServerId)
        {
            BroadcastFindLanConvertersRequest request = new BroadcastFindLanConvertersRequest();
            request.deviceServerId = deviceServerId;
            return ((ILNetworkConfigurationService)(this)).BroadcastFindLanConvertersAsync(request);
        }

        /// <summary>
        /// Explicit synchronous member for looking up a single LAN converter. It forwards the
        /// request to the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        FindLanConverterResponse ILNetworkConfigurationService.FindLanConverter(FindLanConverterRequest request)
        {
            return base.Channel.FindLanConverter(request);
        }
        
        /// <summary>
        /// Targets one converter by a System.Net.IPAddress instead of broadcasting, and returns a
        /// single LanCanConverter rather than an array. The address object is stored in the request
        /// without any validation here.
        /// </summary>
        public LanCanConverter FindLanConverter(string deviceServerId, System.Net.IPAddress address)
        {
            FindLanConverterRequest request = new FindLanConverterRequest();
            request.deviceServerId = deviceServerId;
            request.address = address;
            return ((ILNetworkConfigurationService)(this)).FindLanConverter(request).FindLanConverterResult;
        }
        
        /// <summary>
        /// Forwards the single-converter lookup and returns its task unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FindLanConverterResponse> ILNetworkConfigurationService.FindLanConverterAsync(FindLanConverterRequest request)
        {
            return base.Channel.FindLanConverterAsync(request);
        }
        
        /// <summary>
        /// Async form of FindLanConverter, with the same two fields placed in the request.
        /// </summary>
        public System.Threading.Tasks.Task<FindLanConverterResponse> FindLanConverterAsync(string deviceServerId, System.Net.IPAddress address)
        {
            FindLanConverterRequest request = new FindLanConverterRequest();
            request.deviceServerId = deviceServerId;
            request.address = address;
            return ((ILNetworkConfigurationService)(this)).FindLanConverterAsync(request);
        }

        /// <summary>
        /// Explicit synchronous member for the controller search over CAN converters. It forwards
        /// the request to the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        FindCanControllersViaCanConverterResponse ILNetworkConfigurationService.FindCanControllersViaCanConverter(FindCanControllersViaCanConverterRequest request)
        {
            return base.Channel.FindCanControllersViaCanConverter(request);
        }
        
        /// <summary>
        /// Takes the CanConverterAddress array to search through, normally built from what the
        /// converter searches above return. The array is assigned to the request as is, with no
        /// null or empty check. The FindControllersResult is unwrapped from the response.
        /// </summary>
        public FindControllersResult FindCanControllersViaCanConverter(string deviceServerId, CanConverterAddress[] converters)
        {
            FindCanControllersViaCanConverterRequest request = new FindCanControllersViaCanConverterRequest();
            request.deviceServerId = deviceServerId;
            request.converters = converters;
            return ((ILNetworkConfigurationService)(this)).FindCanControllersViaCanConverter(request).FindCanControllersViaCanConverterResult;
        }
        
        /// <summary>
        /// Returns the channel's task for the controller search directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FindCanControllersViaCanConverterResponse> ILNetworkConfigurationService.FindCanControllersViaCanConverterAsync(FindCanControllersViaCanConverterRequest request)
        {
            return base.Channel.FindCanControllersViaCanConverterAsync(request);
        }
        
        /// <summary>
        /// Async form of the controller search. The task yields the whole response message.
        /// </summary>
        public System.Threading.Tasks.Task<FindCanControllersViaCanConverterResponse> FindCanControllersViaCanConverterAsync(string deviceServerId, CanConverterAddress[] converters)
        {
            FindCanControllersViaCanConverterRequest request = new FindCanControllersViaCanConverterRequest();
            request.deviceServerId = deviceServerId;
            request.converters = converters;
            return ((ILNetworkConfigurationService)(this)).FindCanControllersViaCanConverterAsync(request);
        }

        /// <summary>
        /// Explicit synchronous member for assigning addresses by SID. It forwards the request to
        /// the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SetDevicesAddressBySidViaCanConverterResponse ILNetworkConfigurationService.SetDevicesAddressBySidViaCanConverter(SetDevicesAddressBySidViaCanConverterRequest request)
        {
            return base.Channel.SetDevicesAddressBySidViaCanConverter(request);
        }
        
        /// <summary>
        /// Sends a CanDeviceNetConfig array describing the devices whose addresses are to be set.
        /// Only SetDevicesAddressBySidViaCanConverterResult is returned.
        /// </summary>
        public SetDevicesAddressBySidResult SetDevicesAddressBySidViaCanConverter(string deviceServerId, CanDeviceNetConfig[] devices)
        {
            SetDevicesAddressBySidViaCanConverterRequest request = new SetDevicesAddressBySidViaCanConverterRequest();
            request.deviceServerId = deviceServerId;
            request.devices = devices;
            return ((ILNetworkConfigurationService)(this)).SetDevicesAddressBySidViaCanConverter(request).SetDevicesAddressBySidViaCanConverterResult;
        }
        
        /// <summary>
        /// Hands the address-assignment request to the channel and returns its task.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetDevicesAddressBySidViaCanConverterResponse> ILNetworkConfigurationService.SetDevicesAddressBySidViaCanConverterAsync(SetDevicesAddressBySidViaCanConverterRequest request)
        {
            return base.Channel.SetDevicesAddressBySidViaCanConverterAsync(request);
        }
        
        /// <summary>
        /// Async form of SetDevicesAddressBySidViaCanConverter, carrying the same two request
        /// fields.
        /// </summary>
        public System.Threading.Tasks.Task<SetDevicesAddressBySidViaCanConverterResponse> SetDevicesAddressBySidViaCanConverterAsync(string deviceServerId, CanDeviceNetConfig[] devices)
        {
            SetDevicesAddressBySidViaCanConverterRequest request = new SetDevicesAddressBySidViaCanConverterRequest();
            request.deviceServerId = deviceServerId;
            request.devices = devices;
            return ((ILNetworkConfigurationService)(this)).SetDevicesAddressBySidViaCanConverterAsync(request);
        }

        /// <summary>
        /// Explicit synchronous member that returns the response message the public overload below
        /// discards.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SetNetworkConfigurationToDeviceResponse ILNetworkConfigurationService.SetNetworkConfigurationToDevice(SetNetworkConfigurationToDeviceRequest request)
        {
            return base.Channel.SetNetworkConfigurationToDevice(request);
        }
        
        /// <summary>
        /// The only device call in this file that takes no deviceServerId. The device is identified
        /// by a 64-bit MacAddress together with its IPAddress, and newConfiguration is sent
        /// alongside them. The response is dropped, so success shows only as the absence of an
        /// exception from the channel.
        /// </summary>
        public void SetNetworkConfigurationToDevice(ulong MacAddress, NetConfiguration newConfiguration, System.Net.IPAddress address)
        {
            SetNetworkConfigurationToDeviceRequest request = new SetNetworkConfigurationToDeviceRequest();
            request.MacAddress = MacAddress;
            request.newConfiguration = newConfiguration;
            request.address = address;
            ((ILNetworkConfigurationService)(this)).SetNetworkConfigurationToDevice(request);
        }
        
        /// <summary>
        /// Forwards the network configuration request to the channel and returns its task.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetNetworkConfigurationToDeviceResponse> ILNetworkConfigurationService.SetNetworkConfigurationToDeviceAsync(SetNetworkConfigurationToDeviceRequest request)
        {
            return base.Channel.SetNetworkConfigurationToDeviceAsync(request);
        }
        
        /// <summary>
        /// Async form. Although the synchronous overload is void, this one exposes the task for the
        /// full SetNetworkConfigurationToDeviceResponse.
        /// </summary>
        public System.Threading.Tasks.Task<SetNetworkConfigurationToDeviceResponse> SetNetworkConfigurationToDeviceAsync(ulong MacAddress, NetConfiguration newConfiguration, System.Net.IPAddress address)
        {
            SetNetworkConfigurationToDeviceRequest request = new SetNetworkConfigurationToDeviceRequest();
            request.MacAddress = MacAddress;
            request.newConfiguration = newConfiguration;
            request.address = address;
            return ((ILNetworkConfigurationService)(this)).SetNetworkConfigurationToDeviceAsync(request);
        }

        /// <summary>
        /// Explicit synchronous member for reading controller configurations. It forwards the
        /// request to the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GetControllerConfigurationsViaCanConverterResponse ILNetworkConfigurationService.GetControllerConfigurationsViaCanConverter(GetControllerConfigurationsViaCanConverterRequest request)
        {
            return base.Channel.GetControllerConfigurationsViaCanConverter(request);
        }
        
        /// <summary>
        /// Uses the same CanDeviceNetConfig array type as the SID address call, but reads
        /// configurations instead of writing addresses. It returns
        /// GetControllerConfigurationsResult from the response.
        /// </summary>
        public GetControllerConfigurationsResult GetControllerConfigurationsViaCanConverter(string deviceServerId, CanDeviceNetConfig[] devices)
        {
            GetControllerConfigurationsViaCanConverterRequest request = new GetControllerConfigurationsViaCanConverterRequest();
            request.deviceServerId = deviceServerId;
            request.devices = devices;
            return ((ILNetworkConfigurationService)(this)).GetControllerConfigurationsViaCanConverter(request).GetControllerConfigurationsViaCanConverterResult;
        }
        
        /// <summary>
        /// Returns the channel's task for the configuration read directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetControllerConfigurationsViaCanConverterResponse> ILNetworkConfigurationService.GetControllerConfigurationsViaCanConverterAsync(GetControllerConfigurationsViaCanConverterRequest request)
        {
            return base.Channel.GetControllerConfigurationsViaCanConverterAsync(request);
        }
        
        /// <summary>
        /// Async form of the configuration read. It returns the whole response message.
        /// </summary>
        public System.Threading.Tasks.Task<GetControllerConfigurationsViaCanConverterResponse> GetControllerConfigurationsViaCanConverterAsync(string deviceServerId, CanDeviceNetConfig[] devices)
        {
            GetControllerConfigurationsViaCanConverterRequest request = new GetControllerConfigurationsViaCanConverterRequest();
            request.deviceServerId = deviceServerId;
            request.devices = devices;
            return ((ILNetworkConfigurationService)(this)).GetControllerConfigurationsViaCanConverterAsync(request);
        }

        /// <summary>
        /// Explicit synchronous member for adding nested cells. It forwards the request to the
        /// channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        AddNestedCellResponse ILNetworkConfigurationService.AddNestedCell(AddNestedCellRequest request)
        {
            return base.Channel.AddNestedCell(request);
        }
        
        /// <summary>
        /// Sends the parent cell id and an array of ScreenCellSaveData, and returns the string
        /// array found in AddNestedCellResult. Neither argument is checked before sending.
        /// </summary>
        public string[] AddNestedCell(string parentCellId, ScreenCellSaveData[] saveData)
        {
            AddNestedCellRequest request = new AddNestedCellRequest();
            request.parentCellId = parentCellId;
            request.saveData = saveData;
            return ((ILNetworkConfigurationService)(this)).AddNestedCell(request).AddNestedCellResult;
        }
        
        /// <summary>
        /// Forwards the nested-cell request and returns the channel's task.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddNestedCellResponse> ILNetworkConfigurationService.AddNestedCellAsync(AddNestedCellRequest request)
        {
            return base.Channel.AddNestedCellAsync(request);
        }
        
        /// <summary>
        /// Async form of AddNestedCell. The string array is read from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<AddNestedCellResponse> AddNestedCellAsync(string parentCellId, ScreenCellSaveData[] saveData)
        {
            AddNestedCellRequest request = new AddNestedCellRequest();
            request.parentCellId = parentCellId;
            request.saveData = saveData;
            return ((ILNetworkConfigurationService)(this)).AddNestedCellAsync(request);
        }
        
        /// <summary>
        /// Explicit synchronous member for saving cells. It returns the response that the public
        /// overload ignores.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveCellResponse ILNetworkConfigurationService.SaveCell(SaveCellRequest request)
        {
            return base.Channel.SaveCell(request);
        }
        
        /// <summary>
        /// Takes ScreenCellInfo rather than the ScreenCellSaveData used by AddNestedCell. The
        /// response is discarded, so the method returns nothing.
        /// </summary>
        public void SaveCell(ScreenCellInfo[] saveData)
        {
            SaveCellRequest request = new SaveCellRequest();
            request.saveData = saveData;
            ((ILNetworkConfigurationService)(this)).SaveCell(request);
        }
        
        /// <summary>
        /// Returns the channel's task for the cell save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveCellResponse> ILNetworkConfigurationService.SaveCellAsync(SaveCellRequest request)
        {
            return base.Channel.SaveCellAsync(request);
        }
        
        /// <summary>
        /// Async form of SaveCell. Unlike the void synchronous call, it returns a task typed with
        /// the response.
        /// </summary>
        public System.Threading.Tasks.Task<SaveCellResponse> SaveCellAsync(ScreenCellInfo[] saveData)
        {
            SaveCellRequest request = new SaveCellRequest();
            request.saveData = saveData;
            return ((ILNetworkConfigurationService)(this)).SaveCellAsync(request);
        }
        
        /// <summary>
        /// Explicit synchronous member for removing cells. It forwards the request to the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        RemoveCellResponse ILNetworkConfigurationService.RemoveCell(RemoveCellRequest request)
        {
            return base.Channel.RemoveCell(request);
        }
        
        /// <summary>
        /// Sends the id array in a single request, so several cells are removed in one call. The
        /// response is discarded.
        /// </summary>
        public void RemoveCell(string[] cellIds)
        {
            RemoveCellRequest request = new RemoveCellRequest();
            request.cellIds = cellIds;
            ((ILNetworkConfigurationService)(this)).RemoveCell(request);
        }
        
        /// <summary>
        /// Forwards the removal request and returns its task.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveCellResponse> ILNetworkConfigurationService.RemoveCellAsync(RemoveCellRequest request)
        {
            return base.Channel.RemoveCellAsync(request);
        }
        
        /// <summary>
        /// Async form of RemoveCell, carrying the same id array.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveCellResponse> RemoveCellAsync(string[] cellIds)
        {
            RemoveCellRequest request = new RemoveCellRequest();
            request.cellIds = cellIds;
            return ((ILNetworkConfigurationService)(this)).RemoveCellAsync(request);
        }
        
        /// <summary>
        /// Explicit synchronous member for saving a screen layout. It forwards the request to the
        /// channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveScreenResponse ILNetworkConfigurationService.SaveScreen(SaveScreenRequest request)
        {
            return base.Channel.SaveScreen(request);
        }
        
        /// <summary>
        /// Pairs a screen id with its ScreenLayoutSaveData in one request. The response is
        /// discarded.
        /// </summary>
        public void SaveScreen(string screenId, ScreenLayoutSaveData saveData)
        {
            SaveScreenRequest request = new SaveScreenRequest();
            request.screenId = screenId;
            request.saveData = saveData;
            ((ILNetworkConfigurationService)(this)).SaveScreen(request);
        }
        
        /// <summary>
        /// Returns the channel's task for the screen save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveScreenResponse> ILNetworkConfigurationService.SaveScreenAsync(SaveScreenRequest request)
        {
            return base.Channel.SaveScreenAsync(request);
        }
        
        /// <summary>
        /// Async form of SaveScreen. It returns the task for the full response.
        /// </summary>
        public System.Threading.Tasks.Task<SaveScreenResponse> SaveScreenAsync(string screenId, ScreenLayoutSaveData saveData)
        {
            SaveScreenRequest request = new SaveScreenRequest();
            request.screenId = screenId;
            request.saveData = saveData;
            return ((ILNetworkConfigurationService)(this)).SaveScreenAsync(request);
        }
        
        /// <summary>
        /// This operation passes the bare cell id straight to the channel, with no request message
        /// and no unwrapping. The public method itself serves as the interface member, so there is
        /// no forwarding step through a cast.
        /// </summary>
        public void SetScreenCellContentToNone(string cellId)
        {
            base.Channel.SetScreenCellContentToNone(cellId);
        }
        
        /// <summary>
        /// Returns a plain Task with no response type, because the channel call carries only the
        /// cell id and yields no message.
        /// </summary>
        public System.Threading.Tasks.Task SetScreenCellContentToNoneAsync(string cellId)
        {
            return base.Channel.SetScreenCellContentToNoneAsync(cellId);
        }
        
        /// <summary>
        /// Explicit synchronous member for the photo identification content. It forwards the
        /// request to the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SetScreenCellContentToPhotoIdentificationResponse ILNetworkConfigurationService.SetScreenCellContentToPhotoIdentification(SetScreenCellContentToPhotoIdentificationRequest request)
        {
            return base.Channel.SetScreenCellContentToPhotoIdentification(request);
        }
        
        /// <summary>
        /// Sets a cell's content to photo identification, using a
        /// CellContentFotoIdentificationSaveData payload together with the cell id. The response is
        /// discarded.
        /// </summary>
        public void SetScreenCellContentToPhotoIdentification(string cellId, CellContentFotoIdentificationSaveData data)
        {
            SetScreenCellContentToPhotoIdentificationRequest request = new SetScreenCellContentToPhotoIdentificationRequest();
            request.cellId = cellId;
            request.data = data;
            ((ILNetworkConfigurationService)(this)).SetScreenCellContentToPhotoIdentification(request);
        }
        
        /// <summary>
        /// Forwards the photo identification request and returns its task.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetScreenCellContentToPhotoIdentificationResponse> ILNetworkConfigurationService.SetScreenCellContentToPhotoIdentificationAsync(SetScreenCellContentToPhotoIdentificationRequest request)
        {
            return base.Channel.SetScreenCellContentToPhotoIdentificationAsync(request);
        }
        
        /// <summary>
        /// Async form of the photo identification setter, carrying the same two fields.
        /// </summary>
        public System.Threading.Tasks.Task<SetScreenCellContentToPhotoIdentificationResponse> SetScreenCellContentToPhotoIdentificationAsync(string cellId, CellContentFotoIdentificationSaveData data)
        {
            SetScreenCellContentToPhotoIdentificationRequest request = new SetScreenCellContentToPhotoIdentificationRequest();
            request.cellId = cellId;
            request.data = data;
            return ((ILNetworkConfigurationService)(this)).SetScreenCellContentToPhotoIdentificationAsync(request);
        }
        
        /// <summary>
        /// Explicit synchronous member for the camera content. It forwards the request to the
        /// channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SetScreenCellContentToCameraResponse ILNetworkConfigurationService.SetScreenCellContentToCamera(SetScreenCellContentToCameraRequest request)
        {
            return base.Channel.SetScreenCellContentToCamera(request);
        }
        
        /// <summary>
        /// Same shape as the photo identification setter, but the payload is
        /// CellContentCameraSaveData. The response is discarded.
        /// </summary>
        public void SetScreenCellContentToCamera(string cellId, CellContentCameraSaveData data)
        {
            SetScreenCellContentToCameraRequest request = new SetScreenCellContentToCameraRequest();
            request.cellId = cellId;
            request.data = data;
            ((ILNetworkConfigurationService)(this)).SetScreenCellContentToCamera(request);
        }
        
        /// <summary>
        /// Returns the channel's task for the camera content request.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetScreenCellContentToCameraResponse> ILNetworkConfigurationService.SetScreenCellContentToCameraAsync(SetScreenCellContentToCameraRequest request)
        {
            return base.Channel.SetScreenCellContentToCameraAsync(request);
        }
        
        /// <summary>
        /// Async form of the camera content setter. It returns the task for the full response.
        /// </summary>
        public System.Threading.Tasks.Task<SetScreenCellContentToCameraResponse> SetScreenCellContentToCameraAsync(string cellId, CellContentCameraSaveData data)
        {
            SetScreenCellContentToCameraRequest request = new SetScreenCellContentToCameraRequest();
            request.cellId = cellId;
            request.data = data;
            return ((ILNetworkConfigurationService)(this)).SetScreenCellContentToCameraAsync(request);
        }
        
        /// <summary>
        /// Explicit synchronous member for adding an e-mail address. It forwards the request to the
        /// channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        AddEmailAddressResponse ILNetworkConfigurationService.AddEmailAddress(AddEmailAddressRequest request)
        {
            return base.Channel.AddEmailAddress(request);
        }
        
        /// <summary>
        /// Attaches an address to an owner given by the EmailAddressOwner value and ownerId. The
        /// partOfCreateOperation flag is passed through unchanged for the service to interpret.
        /// Returns the string found in AddEmailAddressResult.
        /// </summary>
        public string AddEmailAddress(EmailAddressOwner owner, string ownerId, EmailAddressSaveData data, bool partOfCreateOperation)
        {
            AddEmailAddressRequest request = new AddEmailAddressRequest();
            request.owner = owner;
            request.ownerId = ownerId;
            request.data = data;
            request.partOfCreateOperation = partOfCreateOperation;
            return ((ILNetworkConfigurationService)(this)).AddEmailAddress(request).AddEmailAddressResult;
        }
        
        /// <summary>
        /// Forwards the add request and returns the channel's task.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmailAddressResponse> ILNetworkConfigurationService.AddEmailAddressAsync(AddEmailAddressRequest request)
        {
            return base.Channel.AddEmailAddressAsync(request);
        }
        
        /// <summary>
        /// Async form of AddEmailAddress. The returned string has to be read from the awaited
        /// response.
        /// </summary>
        public System.Threading.Tasks.Task<AddEmailAddressResponse> AddEmailAddressAsync(EmailAddressOwner owner, string ownerId, EmailAddressSaveData data, bool partOfCreateOperation)
        {
            AddEmailAddressRequest request = new AddEmailAddressRequest();
            request.owner = owner;
            request.ownerId = ownerId;
            request.data = data;
            request.partOfCreateOperation = partOfCreateOperation;
            return ((ILNetworkConfigurationService)(this)).AddEmailAddressAsync(request);
        }
        
        /// <summary>
        /// Explicit synchronous member for saving an e-mail address. It forwards the request to the
        /// channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveEmailAddressResponse ILNetworkConfigurationService.SaveEmailAddress(SaveEmailAddressRequest request)
        {
            return base.Channel.SaveEmailAddress(request);
        }
        
        /// <summary>
        /// Updates the address identified by id, using the same EmailAddressSaveData type and flag
        /// as AddEmailAddress. The response is discarded.
        /// </summary>
        public void SaveEmailAddress(string id, EmailAddressSaveData data, bool partOfCreateOperation)
        {
            SaveEmailAddressRequest request = new SaveEmailAddressRequest();
            request.id = id;
            request.data = data;
            request.partOfCreateOperation = partOfCreateOperation;
            ((ILNetworkConfigurationService)(this)).SaveEmailAddress(request);
        }
        
        /// <summary>
        /// Returns the channel's task for the e-mail save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveEmailAddressResponse> ILNetworkConfigurationService.SaveEmailAddressAsync(SaveEmailAddressRequest request)
        {
            return base.Channel.SaveEmailAddressAsync(request);
        }
        
        /// <summary>
        /// Async form of SaveEmailAddress, carrying the same three request fields.
        /// </summary>
        public System.Threading.Tasks.Task<SaveEmailAddressResponse> SaveEmailAddressAsync(string id, EmailAddressSaveData data, bool partOfCreateOperation)
        {
            SaveEmailAddressRequest request = new SaveEmailAddressRequest();
            request.id = id;
            request.data = data;
            request.partOfCreateOperation = partOfCreateOperation;
            return ((ILNetworkConfigurationService)(this)).SaveEmailAddressAsync(request);
        }
        
        /// <summary>
        /// Explicit synchronous member for the tag lookup. It forwards the request to the channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GetTagsByClaimResponse ILNetworkConfigurationService.GetTagsByClaim(GetTagsByClaimRequest request)
        {
            return base.Channel.GetTagsByClaim(request);
        }
        
        /// <summary>
        /// Sends a single claim string and returns the TagFullInfo array from GetTagsByClaimResult.
        /// </summary>
        public TagFullInfo[] GetTagsByClaim(string claim)
        {
            GetTagsByClaimRequest request = new GetTagsByClaimRequest();
            request.claim = claim;
            return ((ILNetworkConfigurationService)(this)).GetTagsByClaim(request).GetTagsByClaimResult;
        }
        
        /// <summary>
        /// Forwards the tag lookup and returns its task.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTagsByClaimResponse> ILNetworkConfigurationService.GetTagsByClaimAsync(GetTagsByClaimRequest request)
        {
            return base.Channel.GetTagsByClaimAsync(request);
        }
        
        /// <summary>
        /// Async form of GetTagsByClaim. The array is read from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<GetTagsByClaimResponse> GetTagsByClaimAsync(string claim)
        {
            GetTagsByClaimRequest request = new GetTagsByClaimRequest();
            request.claim = claim;
            return ((ILNetworkConfigurationService)(this)).GetTagsByClaimAsync(request);
        }
        
        /// <summary>
        /// Explicit synchronous member for setting a variable. It returns the response that the
        /// public overload ignores.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SetVariableResponse ILNetworkConfigurationService.SetVariable(SetVariableRequest request)
        {
            return base.Channel.SetVariable(request);
        }
        
        /// <summary>
        /// Wraps one VariableInfo in the request and discards the response, so the call gives no
        /// result back.
        /// </summary>
        public void SetVariable(VariableInfo data)
        {
            SetVariableRequest request = new SetVariableRequest();
            request.data = data;
            ((ILNetworkConfigurationService)(this)).SetVariable(request);
        }
        
        /// <summary>
        /// Forwards the variable request to the channel and returns its task unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetVariableResponse> ILNetworkConfigurationService.SetVariableAsync(SetVariableRequest request)
        {
            return base.Channel.SetVariableAsync(request);
        }
    }
}
