// The service contract that the generated LNetwork clients call (their explicit members and channel calls),
// written from those clients: each operation as they send it, in the service's namespace.
using System;
using System.Threading.Tasks;

namespace CalraTec
{
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.rusguardsecurity.ru", ConfigurationName="CalraTec.ILNetworkConfigurationService")]
    public partial interface ILNetworkConfigurationService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadNUUOConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadNUUOConfigurationResponse")]
        System.Threading.Tasks.Task<LoadNUUOConfigurationResponse> LoadNUUOConfigurationAsync(LoadNUUOConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadTrassirConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadTrassirConfigurationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        LoadTrassirConfigurationResponse LoadTrassirConfiguration(LoadTrassirConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadTrassirConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadTrassirConfigurationResponse")]
        System.Threading.Tasks.Task<LoadTrassirConfigurationResponse> LoadTrassirConfigurationAsync(LoadTrassirConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadServerConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadServerConfigurationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        LoadServerConfigurationResponse LoadServerConfiguration(LoadServerConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadServerConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadServerConfigurationResponse")]
        System.Threading.Tasks.Task<LoadServerConfigurationResponse> LoadServerConfigurationAsync(LoadServerConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadPersonalCabinetConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadPersonalCabinetConfigurationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        LoadPersonalCabinetConfigurationResponse LoadPersonalCabinetConfiguration(LoadPersonalCabinetConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadPersonalCabinetConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadPersonalCabinetConfigurationResponse")]
        System.Threading.Tasks.Task<LoadPersonalCabinetConfigurationResponse> LoadPersonalCabinetConfigurationAsync(LoadPersonalCabinetConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/BroadcastFindBasIpDevices", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/BroadcastFindBasIpDevicesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        BroadcastFindBasIpDevicesResponse BroadcastFindBasIpDevices(BroadcastFindBasIpDevicesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/BroadcastFindBasIpDevices", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/BroadcastFindBasIpDevicesResponse")]
        System.Threading.Tasks.Task<BroadcastFindBasIpDevicesResponse> BroadcastFindBasIpDevicesAsync(BroadcastFindBasIpDevicesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/FindUsbCanConverters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/FindUsbCanConvertersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        FindUsbCanConvertersResponse FindUsbCanConverters(FindUsbCanConvertersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/FindUsbCanConverters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/FindUsbCanConvertersResponse")]
        System.Threading.Tasks.Task<FindUsbCanConvertersResponse> FindUsbCanConvertersAsync(FindUsbCanConvertersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/BroadcastFindLanConverters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/BroadcastFindLanConvertersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        BroadcastFindLanConvertersResponse BroadcastFindLanConverters(BroadcastFindLanConvertersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/BroadcastFindLanConverters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/BroadcastFindLanConvertersResponse")]
        System.Threading.Tasks.Task<BroadcastFindLanConvertersResponse> BroadcastFindLanConvertersAsync(BroadcastFindLanConvertersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/FindLanConverter", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/FindLanConverterResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        FindLanConverterResponse FindLanConverter(FindLanConverterRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/FindLanConverter", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/FindLanConverterResponse")]
        System.Threading.Tasks.Task<FindLanConverterResponse> FindLanConverterAsync(FindLanConverterRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/FindCanControllersViaCanConverter", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/FindCanControllersViaCanConverterResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        FindCanControllersViaCanConverterResponse FindCanControllersViaCanConverter(FindCanControllersViaCanConverterRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/FindCanControllersViaCanConverter", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/FindCanControllersViaCanConverterResponse")]
        System.Threading.Tasks.Task<FindCanControllersViaCanConverterResponse> FindCanControllersViaCanConverterAsync(FindCanControllersViaCanConverterRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetDevicesAddressBySidViaCanConverter", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetDevicesAddressBySidViaCanConverterResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetDevicesAddressBySidViaCanConverterResponse SetDevicesAddressBySidViaCanConverter(SetDevicesAddressBySidViaCanConverterRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetDevicesAddressBySidViaCanConverter", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetDevicesAddressBySidViaCanConverterResponse")]
        System.Threading.Tasks.Task<SetDevicesAddressBySidViaCanConverterResponse> SetDevicesAddressBySidViaCanConverterAsync(SetDevicesAddressBySidViaCanConverterRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetNetworkConfigurationToDevice", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetNetworkConfigurationToDeviceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetNetworkConfigurationToDeviceResponse SetNetworkConfigurationToDevice(SetNetworkConfigurationToDeviceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetNetworkConfigurationToDevice", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetNetworkConfigurationToDeviceResponse")]
        System.Threading.Tasks.Task<SetNetworkConfigurationToDeviceResponse> SetNetworkConfigurationToDeviceAsync(SetNetworkConfigurationToDeviceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetControllerConfigurationsViaCanConverter", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetControllerConfigurationsViaCanConverterResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetControllerConfigurationsViaCanConverterResponse GetControllerConfigurationsViaCanConverter(GetControllerConfigurationsViaCanConverterRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetControllerConfigurationsViaCanConverter", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetControllerConfigurationsViaCanConverterResponse")]
        System.Threading.Tasks.Task<GetControllerConfigurationsViaCanConverterResponse> GetControllerConfigurationsViaCanConverterAsync(GetControllerConfigurationsViaCanConverterRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddNestedCell", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddNestedCellResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddNestedCellResponse AddNestedCell(AddNestedCellRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddNestedCell", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddNestedCellResponse")]
        System.Threading.Tasks.Task<AddNestedCellResponse> AddNestedCellAsync(AddNestedCellRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveCell", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveCellResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveCellResponse SaveCell(SaveCellRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveCell", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveCellResponse")]
        System.Threading.Tasks.Task<SaveCellResponse> SaveCellAsync(SaveCellRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveCell", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveCellResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveCellResponse RemoveCell(RemoveCellRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveCell", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveCellResponse")]
        System.Threading.Tasks.Task<RemoveCellResponse> RemoveCellAsync(RemoveCellRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveScreen", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveScreenResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveScreenResponse SaveScreen(SaveScreenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveScreen", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveScreenResponse")]
        System.Threading.Tasks.Task<SaveScreenResponse> SaveScreenAsync(SaveScreenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetScreenCellContentToNone", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetScreenCellContentToNoneResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetScreenCellContentToNone(string cellId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetScreenCellContentToNone", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetScreenCellContentToNoneResponse")]
        System.Threading.Tasks.Task SetScreenCellContentToNoneAsync(string cellId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetScreenCellContentToPhotoIdentification", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetScreenCellContentToPhotoIdentificationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetScreenCellContentToPhotoIdentificationResponse SetScreenCellContentToPhotoIdentification(SetScreenCellContentToPhotoIdentificationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetScreenCellContentToPhotoIdentification", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetScreenCellContentToPhotoIdentificationResponse")]
        System.Threading.Tasks.Task<SetScreenCellContentToPhotoIdentificationResponse> SetScreenCellContentToPhotoIdentificationAsync(SetScreenCellContentToPhotoIdentificationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetScreenCellContentToCamera", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetScreenCellContentToCameraResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetScreenCellContentToCameraResponse SetScreenCellContentToCamera(SetScreenCellContentToCameraRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetScreenCellContentToCamera", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetScreenCellContentToCameraResponse")]
        System.Threading.Tasks.Task<SetScreenCellContentToCameraResponse> SetScreenCellContentToCameraAsync(SetScreenCellContentToCameraRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmailAddress", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmailAddressResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmailAddressResponse AddEmailAddress(AddEmailAddressRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmailAddress", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmailAddressResponse")]
        System.Threading.Tasks.Task<AddEmailAddressResponse> AddEmailAddressAsync(AddEmailAddressRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmailAddress", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmailAddressResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveEmailAddressResponse SaveEmailAddress(SaveEmailAddressRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmailAddress", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmailAddressResponse")]
        System.Threading.Tasks.Task<SaveEmailAddressResponse> SaveEmailAddressAsync(SaveEmailAddressRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetTagsByClaim", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetTagsByClaimResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetTagsByClaimResponse GetTagsByClaim(GetTagsByClaimRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetTagsByClaim", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetTagsByClaimResponse")]
        System.Threading.Tasks.Task<GetTagsByClaimResponse> GetTagsByClaimAsync(GetTagsByClaimRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetVariable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetVariableResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetVariableResponse SetVariable(SetVariableRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetVariable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetVariableResponse")]
        System.Threading.Tasks.Task<SetVariableResponse> SetVariableAsync(SetVariableRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddNetwork", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddNetworkResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddNetworkResponse AddNetwork(AddNetworkRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddNetwork", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddNetworkResponse")]
        System.Threading.Tasks.Task<AddNetworkResponse> AddNetworkAsync(AddNetworkRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveNetwork", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveNetworkResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveNetwork(string networkId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveNetwork", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveNetworkResponse")]
        System.Threading.Tasks.Task RemoveNetworkAsync(string networkId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLocalServer", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLocalServerResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddLocalServerResponse AddLocalServer(AddLocalServerRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLocalServer", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLocalServerResponse")]
        System.Threading.Tasks.Task<AddLocalServerResponse> AddLocalServerAsync(AddLocalServerRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddServer", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddServerResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddServerResponse AddServer(AddServerRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddServer", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddServerResponse")]
        System.Threading.Tasks.Task<AddServerResponse> AddServerAsync(AddServerRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveServer", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveServerResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveServer(string serverId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveServer", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveServerResponse")]
        System.Threading.Tasks.Task RemoveServerAsync(string serverId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddRootDriverProps", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddRootDriverPropsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddRootDriverPropsResponse AddRootDriverProps(AddRootDriverPropsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddRootDriverProps", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddRootDriverPropsResponse")]
        System.Threading.Tasks.Task<AddRootDriverPropsResponse> AddRootDriverPropsAsync(AddRootDriverPropsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriverProps", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriverPropsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddDriverPropsResponse AddDriverProps(AddDriverPropsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriverProps", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriverPropsResponse")]
        System.Threading.Tasks.Task<AddDriverPropsResponse> AddDriverPropsAsync(AddDriverPropsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriver", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriverResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveDriverResponse RemoveDriver(RemoveDriverRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriver", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriverResponse")]
        System.Threading.Tasks.Task<RemoveDriverResponse> RemoveDriverAsync(RemoveDriverRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddNetworkToSubnetworkLink", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddNetworkToSubnetworkLinkResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void AddNetworkToSubnetworkLink(string parentId, string childId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddNetworkToSubnetworkLink", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddNetworkToSubnetworkLinkResponse")]
        System.Threading.Tasks.Task AddNetworkToSubnetworkLinkAsync(string parentId, string childId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveNetworkToSubnetworkLink", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveNetworkToSubnetworkLinkResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveNetworkToSubnetworkLink(string parentId, string childId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveNetworkToSubnetworkLink", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveNetworkToSubnetworkLinkResponse")]
        System.Threading.Tasks.Task RemoveNetworkToSubnetworkLinkAsync(string parentId, string childId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetProperty", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetPropertyResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetPropertyResponse SetProperty(SetPropertyRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetProperty", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetPropertyResponse")]
        System.Threading.Tasks.Task<SetPropertyResponse> SetPropertyAsync(SetPropertyRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetPropertyValues", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetPropertyValuesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetPropertyValuesResponse SetPropertyValues(SetPropertyValuesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetPropertyValues", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetPropertyValuesResponse")]
        System.Threading.Tasks.Task<SetPropertyValuesResponse> SetPropertyValuesAsync(SetPropertyValuesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUser", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddUserResponse AddUser(AddUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUser", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserResponse")]
        System.Threading.Tasks.Task<AddUserResponse> AddUserAsync(AddUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUser", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveUserResponse SaveUser(SaveUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUser", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserResponse")]
        System.Threading.Tasks.Task<SaveUserResponse> SaveUserAsync(SaveUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUser", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveUser(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUser", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserResponse")]
        System.Threading.Tasks.Task RemoveUserAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddUserGroupResponse AddUserGroup(AddUserGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserGroupResponse")]
        System.Threading.Tasks.Task<AddUserGroupResponse> AddUserGroupAsync(AddUserGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveUserGroupResponse SaveUserGroup(SaveUserGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserGroupResponse")]
        System.Threading.Tasks.Task<SaveUserGroupResponse> SaveUserGroupAsync(SaveUserGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveUserGroup(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserGroupResponse")]
        System.Threading.Tasks.Task RemoveUserGroupAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUsersToUserGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUsersToUserGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddUsersToUserGroupResponse AddUsersToUserGroup(AddUsersToUserGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUsersToUserGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUsersToUserGroupResponse")]
        System.Threading.Tasks.Task<AddUsersToUserGroupResponse> AddUsersToUserGroupAsync(AddUsersToUserGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUsersFromUserGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUsersFromUserGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveUsersFromUserGroupResponse RemoveUsersFromUserGroup(RemoveUsersFromUserGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUsersFromUserGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUsersFromUserGroupResponse")]
        System.Threading.Tasks.Task<RemoveUsersFromUserGroupResponse> RemoveUsersFromUserGroupAsync(RemoveUsersFromUserGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserGroupsToUser", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserGroupsToUserResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddUserGroupsToUserResponse AddUserGroupsToUser(AddUserGroupsToUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserGroupsToUser", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserGroupsToUserResponse")]
        System.Threading.Tasks.Task<AddUserGroupsToUserResponse> AddUserGroupsToUserAsync(AddUserGroupsToUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserGroupsFromUser", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserGroupsFromUserResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveUserGroupsFromUserResponse RemoveUserGroupsFromUser(RemoveUserGroupsFromUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserGroupsFromUser", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserGroupsFromUserResponse")]
        System.Threading.Tasks.Task<RemoveUserGroupsFromUserResponse> RemoveUserGroupsFromUserAsync(RemoveUserGroupsFromUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddClaim", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddClaimResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddClaimResponse AddClaim(AddClaimRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddClaim", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddClaimResponse")]
        System.Threading.Tasks.Task<AddClaimResponse> AddClaimAsync(AddClaimRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveClaim", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveClaimResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveClaim(string claimId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveClaim", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveClaimResponse")]
        System.Threading.Tasks.Task RemoveClaimAsync(string claimId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveAcsSchedule(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsScheduleResponse")]
        System.Threading.Tasks.Task RemoveAcsScheduleAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsDaySchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsDayScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAcsDayScheduleResponse AddAcsDaySchedule(AddAcsDayScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsDaySchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsDayScheduleResponse")]
        System.Threading.Tasks.Task<AddAcsDayScheduleResponse> AddAcsDayScheduleAsync(AddAcsDayScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsDayScheduleForOwner", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsDayScheduleForOwnerResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAcsDayScheduleForOwnerResponse AddAcsDayScheduleForOwner(AddAcsDayScheduleForOwnerRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsDayScheduleForOwner", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsDayScheduleForOwnerResponse")]
        System.Threading.Tasks.Task<AddAcsDayScheduleForOwnerResponse> AddAcsDayScheduleForOwnerAsync(AddAcsDayScheduleForOwnerRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsDaySchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsDayScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveAcsDayScheduleResponse SaveAcsDaySchedule(SaveAcsDayScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsDaySchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsDayScheduleResponse")]
        System.Threading.Tasks.Task<SaveAcsDayScheduleResponse> SaveAcsDayScheduleAsync(SaveAcsDayScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsDayScheduleForOwner", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsDayScheduleForOwnerResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveAcsDayScheduleForOwnerResponse SaveAcsDayScheduleForOwner(SaveAcsDayScheduleForOwnerRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsDayScheduleForOwner", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsDayScheduleForOwnerResponse")]
        System.Threading.Tasks.Task<SaveAcsDayScheduleForOwnerResponse> SaveAcsDayScheduleForOwnerAsync(SaveAcsDayScheduleForOwnerRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsMultiDaySchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsMultiDayScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddAcsMultiDayScheduleResponse AddAcsMultiDaySchedule(CalraTec.AddAcsMultiDayScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsMultiDaySchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsMultiDayScheduleResponse")]
        System.Threading.Tasks.Task<CalraTec.AddAcsMultiDayScheduleResponse> AddAcsMultiDayScheduleAsync(CalraTec.AddAcsMultiDayScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsMultiDaySchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsMultiDayScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveAcsMultiDayScheduleResponse SaveAcsMultiDaySchedule(CalraTec.SaveAcsMultiDayScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsMultiDaySchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsMultiDayScheduleResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveAcsMultiDayScheduleResponse> SaveAcsMultiDayScheduleAsync(CalraTec.SaveAcsMultiDayScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsWeekSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsWeekScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddAcsWeekScheduleResponse AddAcsWeekSchedule(CalraTec.AddAcsWeekScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsWeekSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsWeekScheduleResponse")]
        System.Threading.Tasks.Task<CalraTec.AddAcsWeekScheduleResponse> AddAcsWeekScheduleAsync(CalraTec.AddAcsWeekScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsWeekSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsWeekScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveAcsWeekScheduleResponse SaveAcsWeekSchedule(CalraTec.SaveAcsWeekScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsWeekSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsWeekScheduleResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveAcsWeekScheduleResponse> SaveAcsWeekScheduleAsync(CalraTec.SaveAcsWeekScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsDay", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsDayResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveAcsDay(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsDay", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsDayResponse")]
        System.Threading.Tasks.Task RemoveAcsDayAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsCustomDay", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsCustomDayResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddAcsCustomDayResponse AddAcsCustomDay(CalraTec.AddAcsCustomDayRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsCustomDay", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsCustomDayResponse")]
        System.Threading.Tasks.Task<CalraTec.AddAcsCustomDayResponse> AddAcsCustomDayAsync(CalraTec.AddAcsCustomDayRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsCustomDay", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsCustomDayResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveAcsCustomDayResponse SaveAcsCustomDay(CalraTec.SaveAcsCustomDayRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsCustomDay", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsCustomDayResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveAcsCustomDayResponse> SaveAcsCustomDayAsync(CalraTec.SaveAcsCustomDayRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsWorkDayWithTransfer", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsWorkDayWithTransferResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddAcsWorkDayWithTransferResponse AddAcsWorkDayWithTransfer(CalraTec.AddAcsWorkDayWithTransferRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsWorkDayWithTransfer", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsWorkDayWithTransferResponse")]
        System.Threading.Tasks.Task<CalraTec.AddAcsWorkDayWithTransferResponse> AddAcsWorkDayWithTransferAsync(CalraTec.AddAcsWorkDayWithTransferRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsWorkDayWithTransfer", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsWorkDayWithTransferResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveAcsWorkDayWithTransferResponse SaveAcsWorkDayWithTransfer(CalraTec.SaveAcsWorkDayWithTransferRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsWorkDayWithTransfer", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsWorkDayWithTransferResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveAcsWorkDayWithTransferResponse> SaveAcsWorkDayWithTransferAsync(CalraTec.SaveAcsWorkDayWithTransferRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeePosition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeePositionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddEmployeePositionResponse AddEmployeePosition(CalraTec.AddEmployeePositionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeePosition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeePositionResponse")]
        System.Threading.Tasks.Task<CalraTec.AddEmployeePositionResponse> AddEmployeePositionAsync(CalraTec.AddEmployeePositionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeePositionForIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeePositionForIncidentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddEmployeePositionForIncidentResponse AddEmployeePositionForIncident(CalraTec.AddEmployeePositionForIncidentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeePositionForIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeePositionForIncidentResponse")]
        System.Threading.Tasks.Task<CalraTec.AddEmployeePositionForIncidentResponse> AddEmployeePositionForIncidentAsync(CalraTec.AddEmployeePositionForIncidentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeePosition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeePositionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveEmployeePositionResponse SaveEmployeePosition(CalraTec.SaveEmployeePositionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeePosition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeePositionResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveEmployeePositionResponse> SaveEmployeePositionAsync(CalraTec.SaveEmployeePositionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeePositionForIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeePositionForIncidentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveEmployeePositionForIncidentResponse SaveEmployeePositionForIncident(CalraTec.SaveEmployeePositionForIncidentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeePositionForIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeePositionForIncidentResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveEmployeePositionForIncidentResponse> SaveEmployeePositionForIncidentAsync(CalraTec.SaveEmployeePositionForIncidentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeePosition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeePositionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveEmployeePosition(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeePosition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeePositionResponse")]
        System.Threading.Tasks.Task RemoveEmployeePositionAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeePositionForIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeePositionForIncidentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveEmployeePositionForIncident(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeePositionForIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeePositionForIncidentResponse")]
        System.Threading.Tasks.Task RemoveEmployeePositionForIncidentAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddIncidentTemplate", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddIncidentTemplateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddIncidentTemplateResponse AddIncidentTemplate(CalraTec.AddIncidentTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddIncidentTemplate", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddIncidentTemplateResponse")]
        System.Threading.Tasks.Task<CalraTec.AddIncidentTemplateResponse> AddIncidentTemplateAsync(CalraTec.AddIncidentTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveIncidentTemplate", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveIncidentTemplateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveIncidentTemplateResponse SaveIncidentTemplate(CalraTec.SaveIncidentTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveIncidentTemplate", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveIncidentTemplateResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveIncidentTemplateResponse> SaveIncidentTemplateAsync(CalraTec.SaveIncidentTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveIncidentTemplate", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveIncidentTemplateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemoveIncidentTemplateResponse RemoveIncidentTemplate(CalraTec.RemoveIncidentTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveIncidentTemplate", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveIncidentTemplateResponse")]
        System.Threading.Tasks.Task<CalraTec.RemoveIncidentTemplateResponse> RemoveIncidentTemplateAsync(CalraTec.RemoveIncidentTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddIncidentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddIncidentResponse AddIncident(CalraTec.AddIncidentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddIncidentResponse")]
        System.Threading.Tasks.Task<CalraTec.AddIncidentResponse> AddIncidentAsync(CalraTec.AddIncidentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveIncidentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveIncidentResponse SaveIncident(CalraTec.SaveIncidentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveIncident", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveIncidentResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveIncidentResponse> SaveIncidentAsync(CalraTec.SaveIncidentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveIncidents", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveIncidentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemoveIncidentsResponse RemoveIncidents(CalraTec.RemoveIncidentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveIncidents", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveIncidentsResponse")]
        System.Threading.Tasks.Task<CalraTec.RemoveIncidentsResponse> RemoveIncidentsAsync(CalraTec.RemoveIncidentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDictionaryElement", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDictionaryElementResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddDictionaryElementResponse AddDictionaryElement(CalraTec.AddDictionaryElementRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDictionaryElement", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDictionaryElementResponse")]
        System.Threading.Tasks.Task<CalraTec.AddDictionaryElementResponse> AddDictionaryElementAsync(CalraTec.AddDictionaryElementRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveDictionaryElement", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveDictionaryElementResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveDictionaryElementResponse SaveDictionaryElement(CalraTec.SaveDictionaryElementRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveDictionaryElement", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveDictionaryElementResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveDictionaryElementResponse> SaveDictionaryElementAsync(CalraTec.SaveDictionaryElementRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDectionaryElement", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDectionaryElementResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemoveDectionaryElementResponse RemoveDectionaryElement(CalraTec.RemoveDectionaryElementRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDectionaryElement", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDectionaryElementResponse")]
        System.Threading.Tasks.Task<CalraTec.RemoveDectionaryElementResponse> RemoveDectionaryElementAsync(CalraTec.RemoveDectionaryElementRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetOrganization2EmployeeChain", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetOrganization2EmployeeChainResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetOrganization2EmployeeChainResponse SetOrganization2EmployeeChain(CalraTec.SetOrganization2EmployeeChainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetOrganization2EmployeeChain", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetOrganization2EmployeeChainResponse")]
        Task<SetOrganization2EmployeeChainResponse> SetOrganization2EmployeeChainAsync(SetOrganization2EmployeeChainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetOrganization2VehicleChain", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetOrganization2VehicleChainResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetOrganization2VehicleChainResponse SetOrganization2VehicleChain(SetOrganization2VehicleChainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetOrganization2VehicleChain", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetOrganization2VehicleChainResponse")]
        Task<SetOrganization2VehicleChainResponse> SetOrganization2VehicleChainAsync(SetOrganization2VehicleChainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddCardType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddCardTypeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddCardTypeResponse AddCardType(AddCardTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddCardType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddCardTypeResponse")]
        Task<AddCardTypeResponse> AddCardTypeAsync(AddCardTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveCardType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveCardTypeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveCardTypeResponse SaveCardType(SaveCardTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveCardType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveCardTypeResponse")]
        Task<SaveCardTypeResponse> SaveCardTypeAsync(SaveCardTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveCardType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveCardTypeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveCardType(string id, bool force);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveCardType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveCardTypeResponse")]
        Task RemoveCardTypeAsync(string id, bool force);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddMifareProfile", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddMifareProfileResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddMifareProfileResponse AddMifareProfile(AddMifareProfileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddMifareProfile", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddMifareProfileResponse")]
        Task<AddMifareProfileResponse> AddMifareProfileAsync(AddMifareProfileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveMifareProfile", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveMifareProfileResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveMifareProfile(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveMifareProfile", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveMifareProfileResponse")]
        Task RemoveMifareProfileAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveMifareProfile", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveMifareProfileResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveMifareProfileResponse SaveMifareProfile(SaveMifareProfileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveMifareProfile", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveMifareProfileResponse")]
        Task<SaveMifareProfileResponse> SaveMifareProfileAsync(SaveMifareProfileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUidsKeys", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUidsKeysResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetUidsKeysResponse SetUidsKeys(SetUidsKeysRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUidsKeys", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUidsKeysResponse")]
        Task<SetUidsKeysResponse> SetUidsKeysAsync(SetUidsKeysRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsEmployeeGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAcsEmployeeGroupResponse AddAcsEmployeeGroup(AddAcsEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsEmployeeGroupResponse")]
        Task<AddAcsEmployeeGroupResponse> AddAcsEmployeeGroupAsync(AddAcsEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeeGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveAcsEmployeeGroupResponse SaveAcsEmployeeGroup(SaveAcsEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeeGroupResponse")]
        Task<SaveAcsEmployeeGroupResponse> SaveAcsEmployeeGroupAsync(SaveAcsEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsEmployeeGroupWithGroupType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsEmployeeGroupWithGroupTypeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAcsEmployeeGroupWithGroupTypeResponse AddAcsEmployeeGroupWithGroupType(AddAcsEmployeeGroupWithGroupTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsEmployeeGroupWithGroupType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsEmployeeGroupWithGroupTypeResponse")]
        Task<AddAcsEmployeeGroupWithGroupTypeResponse> AddAcsEmployeeGroupWithGroupTypeAsync(AddAcsEmployeeGroupWithGroupTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeeGroupWithGroupType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeeGroupWithGroupTypeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveAcsEmployeeGroupWithGroupTypeResponse SaveAcsEmployeeGroupWithGroupType(SaveAcsEmployeeGroupWithGroupTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeeGroupWithGroupType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeeGroupWithGroupTypeResponse")]
        Task<SaveAcsEmployeeGroupWithGroupTypeResponse> SaveAcsEmployeeGroupWithGroupTypeAsync(SaveAcsEmployeeGroupWithGroupTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsEmployeeGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveAcsEmployeeGroup(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsEmployeeGroupResponse")]
        Task RemoveAcsEmployeeGroupAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAcsEmployeeResponse AddAcsEmployee(AddAcsEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsEmployeeResponse")]
        Task<AddAcsEmployeeResponse> AddAcsEmployeeAsync(AddAcsEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveEmployeesToGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveEmployeesToGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MoveEmployeesToGroupResponse MoveEmployeesToGroup(MoveEmployeesToGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveEmployeesToGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveEmployeesToGroupResponse")]
        Task<MoveEmployeesToGroupResponse> MoveEmployeesToGroupAsync(MoveEmployeesToGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetFilteredEmployees", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetFilteredEmployeesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetFilteredEmployeesResponse GetFilteredEmployees(GetFilteredEmployeesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetFilteredEmployees", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetFilteredEmployeesResponse")]
        Task<GetFilteredEmployeesResponse> GetFilteredEmployeesAsync(GetFilteredEmployeesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveAcsEmployeeResponse SaveAcsEmployee(SaveAcsEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeeResponse")]
        Task<SaveAcsEmployeeResponse> SaveAcsEmployeeAsync(SaveAcsEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeesDocuments", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeesDocumentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveAcsEmployeesDocumentsResponse SaveAcsEmployeesDocuments(SaveAcsEmployeesDocumentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeesDocuments", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsEmployeesDocumentsResponse")]
        Task<SaveAcsEmployeesDocumentsResponse> SaveAcsEmployeesDocumentsAsync(SaveAcsEmployeesDocumentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployeeFaces", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployeeFacesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetEmployeeFacesResponse SetEmployeeFaces(SetEmployeeFacesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployeeFaces", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployeeFacesResponse")]
        Task<SetEmployeeFacesResponse> SetEmployeeFacesAsync(SetEmployeeFacesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LockAcsEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LockAcsEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        LockAcsEmployeeResponse LockAcsEmployee(LockAcsEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LockAcsEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LockAcsEmployeeResponse")]
        Task<LockAcsEmployeeResponse> LockAcsEmployeeAsync(LockAcsEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveAcsEmployee(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsEmployeeResponse")]
        Task RemoveAcsEmployeeAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeeScheduleResponse AddEmployeeSchedule(AddEmployeeScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeScheduleResponse")]
        Task<AddEmployeeScheduleResponse> AddEmployeeScheduleAsync(AddEmployeeScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeeSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeeScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveEmployeeScheduleResponse SaveEmployeeSchedule(SaveEmployeeScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeeSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeeScheduleResponse")]
        Task<SaveEmployeeScheduleResponse> SaveEmployeeScheduleAsync(SaveEmployeeScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveEmployeeScheduleResponse RemoveEmployeeSchedule(RemoveEmployeeScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeScheduleResponse")]
        System.Threading.Tasks.Task<RemoveEmployeeScheduleResponse> RemoveEmployeeScheduleAsync(RemoveEmployeeScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAcsEmployeePhoto", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAcsEmployeePhotoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetAcsEmployeePhotoResponse SetAcsEmployeePhoto(SetAcsEmployeePhotoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAcsEmployeePhoto", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAcsEmployeePhotoResponse")]
        System.Threading.Tasks.Task<SetAcsEmployeePhotoResponse> SetAcsEmployeePhotoAsync(SetAcsEmployeePhotoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAcsEmployeePhotoByType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAcsEmployeePhotoByTypeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetAcsEmployeePhotoByTypeResponse SetAcsEmployeePhotoByType(SetAcsEmployeePhotoByTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAcsEmployeePhotoByType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAcsEmployeePhotoByTypeResponse")]
        System.Threading.Tasks.Task<SetAcsEmployeePhotoByTypeResponse> SetAcsEmployeePhotoByTypeAsync(SetAcsEmployeePhotoByTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AssignAcsKeyForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AssignAcsKeyForEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AssignAcsKeyForEmployeeResponse AssignAcsKeyForEmployee(AssignAcsKeyForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AssignAcsKeyForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AssignAcsKeyForEmployeeResponse")]
        System.Threading.Tasks.Task<AssignAcsKeyForEmployeeResponse> AssignAcsKeyForEmployeeAsync(AssignAcsKeyForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ReindexKeys", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ReindexKeysResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ReindexKeys(string employeeId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ReindexKeys", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ReindexKeysResponse")]
        System.Threading.Tasks.Task ReindexKeysAsync(string employeeId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateAcsKeyEndTime", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateAcsKeyEndTimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UpdateAcsKeyEndTimeResponse UpdateAcsKeyEndTime(UpdateAcsKeyEndTimeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateAcsKeyEndTime", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateAcsKeyEndTimeResponse")]
        System.Threading.Tasks.Task<UpdateAcsKeyEndTimeResponse> UpdateAcsKeyEndTimeAsync(UpdateAcsKeyEndTimeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ForceAssignAcsKeyForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ForceAssignAcsKeyForEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ForceAssignAcsKeyForEmployeeResponse ForceAssignAcsKeyForEmployee(ForceAssignAcsKeyForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ForceAssignAcsKeyForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ForceAssignAcsKeyForEmployeeResponse")]
        System.Threading.Tasks.Task<ForceAssignAcsKeyForEmployeeResponse> ForceAssignAcsKeyForEmployeeAsync(ForceAssignAcsKeyForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetStatusOfAcsKeyAsLost", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetStatusOfAcsKeyAsLostResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetStatusOfAcsKeyAsLost(long keyNumber, int indexNumber, string employeeID, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetStatusOfAcsKeyAsLost", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetStatusOfAcsKeyAsLostResponse")]
        System.Threading.Tasks.Task SetStatusOfAcsKeyAsLostAsync(long keyNumber, int indexNumber, string employeeID, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetStatusOfAcsKeyAsClear", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetStatusOfAcsKeyAsClearResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetStatusOfAcsKeyAsClear(long keyNumber, string employeeID, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetStatusOfAcsKeyAsClear", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetStatusOfAcsKeyAsClearResponse")]
        System.Threading.Tasks.Task SetStatusOfAcsKeyAsClearAsync(long keyNumber, string employeeID, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessPoint2CameraChain", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessPoint2CameraChainResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAccessPoint2CameraChainResponse AddAccessPoint2CameraChain(AddAccessPoint2CameraChainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessPoint2CameraChain", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessPoint2CameraChainResponse")]
        System.Threading.Tasks.Task<AddAccessPoint2CameraChainResponse> AddAccessPoint2CameraChainAsync(AddAccessPoint2CameraChainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessPoint2CameraChain", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessPoint2CameraChainResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveAccessPoint2CameraChainResponse RemoveAccessPoint2CameraChain(RemoveAccessPoint2CameraChainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessPoint2CameraChain", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessPoint2CameraChainResponse")]
        System.Threading.Tasks.Task<RemoveAccessPoint2CameraChainResponse> RemoveAccessPoint2CameraChainAsync(RemoveAccessPoint2CameraChainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessPoint2CameraForAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessPoint2CameraForAccessPointResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetAccessPoint2CameraForAccessPointResponse GetAccessPoint2CameraForAccessPoint(GetAccessPoint2CameraForAccessPointRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessPoint2CameraForAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessPoint2CameraForAccessPointResponse")]
        System.Threading.Tasks.Task<GetAccessPoint2CameraForAccessPointResponse> GetAccessPoint2CameraForAccessPointAsync(GetAccessPoint2CameraForAccessPointRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsVehicleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAcsVehicleResponse AddAcsVehicle(AddAcsVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsVehicleResponse")]
        System.Threading.Tasks.Task<AddAcsVehicleResponse> AddAcsVehicleAsync(AddAcsVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsVehicleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveAcsVehicleResponse SaveAcsVehicle(SaveAcsVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsVehicleResponse")]
        System.Threading.Tasks.Task<SaveAcsVehicleResponse> SaveAcsVehicleAsync(SaveAcsVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsVehicleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveAcsVehicle(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsVehicleResponse")]
        System.Threading.Tasks.Task RemoveAcsVehicleAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveVehiclesToGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveVehiclesToGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MoveVehiclesToGroupResponse MoveVehiclesToGroup(MoveVehiclesToGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveVehiclesToGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveVehiclesToGroupResponse")]
        System.Threading.Tasks.Task<MoveVehiclesToGroupResponse> MoveVehiclesToGroupAsync(MoveVehiclesToGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployee2VehicleChain", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployee2VehicleChainResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployee2VehicleChainResponse AddEmployee2VehicleChain(AddEmployee2VehicleChainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployee2VehicleChain", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployee2VehicleChainResponse")]
        System.Threading.Tasks.Task<AddEmployee2VehicleChainResponse> AddEmployee2VehicleChainAsync(AddEmployee2VehicleChainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetVehicleForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetVehicleForEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetVehicleForEmployeeResponse GetVehicleForEmployee(GetVehicleForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetVehicleForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetVehicleForEmployeeResponse")]
        System.Threading.Tasks.Task<GetVehicleForEmployeeResponse> GetVehicleForEmployeeAsync(GetVehicleForEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetVehicleForEmployeeIncludeRemovedEmployees", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetVehicleForEmployeeIncludeRemovedEmployeesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetVehicleForEmployeeIncludeRemovedEmployeesResponse GetVehicleForEmployeeIncludeRemovedEmployees(GetVehicleForEmployeeIncludeRemovedEmployeesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetVehicleForEmployeeIncludeRemovedEmployees", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetVehicleForEmployeeIncludeRemovedEmployeesResponse")]
        System.Threading.Tasks.Task<GetVehicleForEmployeeIncludeRemovedEmployeesResponse> GetVehicleForEmployeeIncludeRemovedEmployeesAsync(GetVehicleForEmployeeIncludeRemovedEmployeesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetEmployeesForVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetEmployeesForVehicleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetEmployeesForVehicleResponse GetEmployeesForVehicle(GetEmployeesForVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetEmployeesForVehicle", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetEmployeesForVehicleResponse")]
        System.Threading.Tasks.Task<GetEmployeesForVehicleResponse> GetEmployeesForVehicleAsync(GetEmployeesForVehicleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAllEmployee2VehicleChainForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAllEmployee2VehicleChainForEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveAllEmployee2VehicleChainForEmployee(string employeeId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAllEmployee2VehicleChainForEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAllEmployee2VehicleChainForEmployeeResponse")]
        System.Threading.Tasks.Task RemoveAllEmployee2VehicleChainForEmployeeAsync(string employeeId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLogMessageForAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLogMessageForAccessPointResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddLogMessageForAccessPointResponse AddLogMessageForAccessPoint(AddLogMessageForAccessPointRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLogMessageForAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLogMessageForAccessPointResponse")]
        System.Threading.Tasks.Task<AddLogMessageForAccessPointResponse> AddLogMessageForAccessPointAsync(AddLogMessageForAccessPointRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalDateTimeValue", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalDateTimeValueResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetAdditionalDateTimeValueResponse SetAdditionalDateTimeValue(SetAdditionalDateTimeValueRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalDateTimeValue", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalDateTimeValueResponse")]
        System.Threading.Tasks.Task<SetAdditionalDateTimeValueResponse> SetAdditionalDateTimeValueAsync(SetAdditionalDateTimeValueRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalIntValue", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalIntValueResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetAdditionalIntValueResponse SetAdditionalIntValue(CalraTec.SetAdditionalIntValueRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalIntValue", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalIntValueResponse")]
        System.Threading.Tasks.Task<CalraTec.SetAdditionalIntValueResponse> SetAdditionalIntValueAsync(CalraTec.SetAdditionalIntValueRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalDoubleValue", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalDoubleValueResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetAdditionalDoubleValueResponse SetAdditionalDoubleValue(CalraTec.SetAdditionalDoubleValueRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalDoubleValue", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalDoubleValueResponse")]
        System.Threading.Tasks.Task<CalraTec.SetAdditionalDoubleValueResponse> SetAdditionalDoubleValueAsync(CalraTec.SetAdditionalDoubleValueRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalColorValue", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalColorValueResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetAdditionalColorValueResponse SetAdditionalColorValue(CalraTec.SetAdditionalColorValueRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalColorValue", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalColorValueResponse")]
        System.Threading.Tasks.Task<CalraTec.SetAdditionalColorValueResponse> SetAdditionalColorValueAsync(CalraTec.SetAdditionalColorValueRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalListValue", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalListValueResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetAdditionalListValueResponse SetAdditionalListValue(CalraTec.SetAdditionalListValueRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalListValue", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalListValueResponse")]
        System.Threading.Tasks.Task<CalraTec.SetAdditionalListValueResponse> SetAdditionalListValueAsync(CalraTec.SetAdditionalListValueRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalStringValue", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalStringValueResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetAdditionalStringValueResponse SetAdditionalStringValue(CalraTec.SetAdditionalStringValueRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalStringValue", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalStringValueResponse")]
        System.Threading.Tasks.Task<CalraTec.SetAdditionalStringValueResponse> SetAdditionalStringValueAsync(CalraTec.SetAdditionalStringValueRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalFieldsVlaues", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalFieldsVlauesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetAdditionalFieldsVlauesResponse SetAdditionalFieldsVlaues(CalraTec.SetAdditionalFieldsVlauesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalFieldsVlaues", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAdditionalFieldsVlauesResponse")]
        System.Threading.Tasks.Task<CalraTec.SetAdditionalFieldsVlauesResponse> SetAdditionalFieldsVlauesAsync(CalraTec.SetAdditionalFieldsVlauesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddField", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFieldResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddFieldResponse AddField(CalraTec.AddFieldRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddField", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFieldResponse")]
        System.Threading.Tasks.Task<CalraTec.AddFieldResponse> AddFieldAsync(CalraTec.AddFieldRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveField", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFieldResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveFieldResponse SaveField(CalraTec.SaveFieldRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveField", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFieldResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveFieldResponse> SaveFieldAsync(CalraTec.SaveFieldRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeleteFields", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeleteFieldsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.DeleteFieldsResponse DeleteFields(CalraTec.DeleteFieldsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeleteFields", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeleteFieldsResponse")]
        System.Threading.Tasks.Task<CalraTec.DeleteFieldsResponse> DeleteFieldsAsync(CalraTec.DeleteFieldsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddPhotoOrder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddPhotoOrderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddPhotoOrderResponse AddPhotoOrder(CalraTec.AddPhotoOrderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddPhotoOrder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddPhotoOrderResponse")]
        System.Threading.Tasks.Task<CalraTec.AddPhotoOrderResponse> AddPhotoOrderAsync(CalraTec.AddPhotoOrderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SavePhotoOrder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SavePhotoOrderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SavePhotoOrderResponse SavePhotoOrder(CalraTec.SavePhotoOrderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SavePhotoOrder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SavePhotoOrderResponse")]
        System.Threading.Tasks.Task<CalraTec.SavePhotoOrderResponse> SavePhotoOrderAsync(CalraTec.SavePhotoOrderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeletePhotoFields", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeletePhotoFieldsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.DeletePhotoFieldsResponse DeletePhotoFields(CalraTec.DeletePhotoFieldsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeletePhotoFields", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeletePhotoFieldsResponse")]
        System.Threading.Tasks.Task<CalraTec.DeletePhotoFieldsResponse> DeletePhotoFieldsAsync(CalraTec.DeletePhotoFieldsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsBoxAccessElements", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsBoxAccessElementsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveAcsBoxAccessElementsResponse SaveAcsBoxAccessElements(CalraTec.SaveAcsBoxAccessElementsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsBoxAccessElements", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsBoxAccessElementsResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveAcsBoxAccessElementsResponse> SaveAcsBoxAccessElementsAsync(CalraTec.SaveAcsBoxAccessElementsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsBoxAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsBoxAccessLevelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddAcsBoxAccessLevelResponse AddAcsBoxAccessLevel(CalraTec.AddAcsBoxAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsBoxAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsBoxAccessLevelResponse")]
        System.Threading.Tasks.Task<CalraTec.AddAcsBoxAccessLevelResponse> AddAcsBoxAccessLevelAsync(CalraTec.AddAcsBoxAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsBoxAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsBoxAccessLevelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveAcsBoxAccessLevelResponse SaveAcsBoxAccessLevel(CalraTec.SaveAcsBoxAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsBoxAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsBoxAccessLevelResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveAcsBoxAccessLevelResponse> SaveAcsBoxAccessLevelAsync(CalraTec.SaveAcsBoxAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsBoxAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsBoxAccessLevelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemoveAcsBoxAccessLevelResponse RemoveAcsBoxAccessLevel(CalraTec.RemoveAcsBoxAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsBoxAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsBoxAccessLevelResponse")]
        System.Threading.Tasks.Task<CalraTec.RemoveAcsBoxAccessLevelResponse> RemoveAcsBoxAccessLevelAsync(CalraTec.RemoveAcsBoxAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsAccessLevelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddAcsAccessLevelResponse AddAcsAccessLevel(CalraTec.AddAcsAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsAccessLevelResponse")]
        System.Threading.Tasks.Task<CalraTec.AddAcsAccessLevelResponse> AddAcsAccessLevelAsync(CalraTec.AddAcsAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAlcoGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveAlcoGroup(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAlcoGroupResponse")]
        System.Threading.Tasks.Task RemoveAlcoGroupAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAlcoGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddAlcoGroupResponse AddAlcoGroup(CalraTec.AddAlcoGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAlcoGroupResponse")]
        System.Threading.Tasks.Task<CalraTec.AddAlcoGroupResponse> AddAlcoGroupAsync(CalraTec.AddAlcoGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AlcoGroupChangePriority", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AlcoGroupChangePriorityResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AlcoGroupChangePriorityResponse AlcoGroupChangePriority(CalraTec.AlcoGroupChangePriorityRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AlcoGroupChangePriority", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AlcoGroupChangePriorityResponse")]
        System.Threading.Tasks.Task<CalraTec.AlcoGroupChangePriorityResponse> AlcoGroupChangePriorityAsync(CalraTec.AlcoGroupChangePriorityRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAlcoGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveAlcoGroupResponse SaveAlcoGroup(CalraTec.SaveAlcoGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployeeGroupToFavoriteFolderByWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployeeGroupToFavoriteFolderByWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetEmployeeGroupToFavoriteFolderByWorkplaceResponse SetEmployeeGroupToFavoriteFolderByWorkplace(SetEmployeeGroupToFavoriteFolderByWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployeeGroupToFavoriteFolderByWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployeeGroupToFavoriteFolderByWorkplaceResponse")]
        System.Threading.Tasks.Task<SetEmployeeGroupToFavoriteFolderByWorkplaceResponse> SetEmployeeGroupToFavoriteFolderByWorkplaceAsync(SetEmployeeGroupToFavoriteFolderByWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddTag", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddTagResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddTagResponse AddTag(AddTagRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddTag", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddTagResponse")]
        System.Threading.Tasks.Task<AddTagResponse> AddTagAsync(AddTagRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveTag", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveTagResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveTagResponse SaveTag(SaveTagRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveTag", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveTagResponse")]
        System.Threading.Tasks.Task<SaveTagResponse> SaveTagAsync(SaveTagRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveTag", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveTagResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveTag(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveTag", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveTagResponse")]
        System.Threading.Tasks.Task RemoveTagAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFilterTag", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFilterTagResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddFilterTagResponse AddFilterTag(AddFilterTagRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFilterTag", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFilterTagResponse")]
        System.Threading.Tasks.Task<AddFilterTagResponse> AddFilterTagAsync(AddFilterTagRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFilterTag", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFilterTagResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveFilterTagResponse SaveFilterTag(SaveFilterTagRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFilterTag", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFilterTagResponse")]
        System.Threading.Tasks.Task<SaveFilterTagResponse> SaveFilterTagAsync(SaveFilterTagRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFilterTag", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFilterTagResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveFilterTag(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFilterTag", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFilterTagResponse")]
        System.Threading.Tasks.Task RemoveFilterTagAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserPass", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserPassResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddUserPassResponse AddUserPass(AddUserPassRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserPass", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddUserPassResponse")]
        System.Threading.Tasks.Task<AddUserPassResponse> AddUserPassAsync(AddUserPassRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserPass", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserPassResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveUserPassResponse SaveUserPass(SaveUserPassRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserPass", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserPassResponse")]
        System.Threading.Tasks.Task<SaveUserPassResponse> SaveUserPassAsync(SaveUserPassRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserPassFull", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserPassFullResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveUserPassFullResponse SaveUserPassFull(SaveUserPassFullRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserPassFull", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveUserPassFullResponse")]
        System.Threading.Tasks.Task<SaveUserPassFullResponse> SaveUserPassFullAsync(SaveUserPassFullRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserPass", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserPassResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveUserPass(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserPass", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserPassResponse")]
        System.Threading.Tasks.Task RemoveUserPassAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUserPassEditor", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUserPassEditorResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetUserPassEditorResponse SetUserPassEditor(SetUserPassEditorRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUserPassEditor", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUserPassEditorResponse")]
        System.Threading.Tasks.Task<SetUserPassEditorResponse> SetUserPassEditorAsync(SetUserPassEditorRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserPassEditor", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserPassEditorResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveUserPassEditor(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserPassEditor", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveUserPassEditorResponse")]
        System.Threading.Tasks.Task RemoveUserPassEditorAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReaction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReactionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddReactionResponse AddReaction(AddReactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReaction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReactionResponse")]
        System.Threading.Tasks.Task<AddReactionResponse> AddReactionAsync(AddReactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReaction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveReactionResponse SaveReaction(SaveReactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReaction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionResponse")]
        System.Threading.Tasks.Task<SaveReactionResponse> SaveReactionAsync(SaveReactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReaction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReactionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveReaction(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReaction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReactionResponse")]
        System.Threading.Tasks.Task RemoveReactionAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReactionActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddReactionActionResponse AddReactionAction(AddReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReactionActionResponse")]
        System.Threading.Tasks.Task<AddReactionActionResponse> AddReactionActionAsync(AddReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionActionCommonData", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionActionCommonDataResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveReactionActionCommonDataResponse SaveReactionActionCommonData(SaveReactionActionCommonDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionActionCommonData", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionActionCommonDataResponse")]
        System.Threading.Tasks.Task<SaveReactionActionCommonDataResponse> SaveReactionActionCommonDataAsync(SaveReactionActionCommonDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReactionActions", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReactionActionsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveReactionActionsResponse RemoveReactionActions(RemoveReactionActionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReactionActions", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReactionActionsResponse")]
        System.Threading.Tasks.Task<RemoveReactionActionsResponse> RemoveReactionActionsAsync(RemoveReactionActionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeesToReactionActionResponse AddEmployeesToReactionAction(AddEmployeesToReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionActionResponse")]
        System.Threading.Tasks.Task<AddEmployeesToReactionActionResponse> AddEmployeesToReactionActionAsync(AddEmployeesToReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesFromReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesFromReactionActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveEmployeesFromReactionActionResponse RemoveEmployeesFromReactionAction(RemoveEmployeesFromReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesFromReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesFromReactionActionResponse")]
        System.Threading.Tasks.Task<RemoveEmployeesFromReactionActionResponse> RemoveEmployeesFromReactionActionAsync(RemoveEmployeesFromReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToReactionActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeeGroupsToReactionActionResponse AddEmployeeGroupsToReactionAction(AddEmployeeGroupsToReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToReactionActionResponse")]
        System.Threading.Tasks.Task<AddEmployeeGroupsToReactionActionResponse> AddEmployeeGroupsToReactionActionAsync(AddEmployeeGroupsToReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionActionByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionActionByGroupsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeesToReactionActionByGroupsResponse AddEmployeesToReactionActionByGroups(AddEmployeesToReactionActionByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionActionByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionActionByGroupsResponse")]
        System.Threading.Tasks.Task<AddEmployeesToReactionActionByGroupsResponse> AddEmployeesToReactionActionByGroupsAsync(AddEmployeesToReactionActionByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupsFromReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupsFromReactionActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveEmployeeGroupsFromReactionActionResponse RemoveEmployeeGroupsFromReactionAction(RemoveEmployeeGroupsFromReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupsFromReactionAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupsFromReactionActionResponse")]
        System.Threading.Tasks.Task<RemoveEmployeeGroupsFromReactionActionResponse> RemoveEmployeeGroupsFromReactionActionAsync(RemoveEmployeeGroupsFromReactionActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeFromReactionActionByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeFromReactionActionByGroupsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveEmployeeFromReactionActionByGroupsResponse RemoveEmployeeFromReactionActionByGroups(RemoveEmployeeFromReactionActionByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeFromReactionActionByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeFromReactionActionByGroupsResponse")]
        System.Threading.Tasks.Task<RemoveEmployeeFromReactionActionByGroupsResponse> RemoveEmployeeFromReactionActionByGroupsAsync(RemoveEmployeeFromReactionActionByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionSendSMSAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionSendSMSActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveReactionSendSMSActionResponse SaveReactionSendSMSAction(SaveReactionSendSMSActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionSendSMSAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionSendSMSActionResponse")]
        System.Threading.Tasks.Task<SaveReactionSendSMSActionResponse> SaveReactionSendSMSActionAsync(SaveReactionSendSMSActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionSendEmailAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionSendEmailActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveReactionSendEmailActionResponse SaveReactionSendEmailAction(SaveReactionSendEmailActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionSendEmailAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionSendEmailActionResponse")]
        System.Threading.Tasks.Task<SaveReactionSendEmailActionResponse> SaveReactionSendEmailActionAsync(SaveReactionSendEmailActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionExecuteProgramAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionExecuteProgramActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveReactionExecuteProgramActionResponse SaveReactionExecuteProgramAction(SaveReactionExecuteProgramActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionExecuteProgramAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionExecuteProgramActionResponse")]
        System.Threading.Tasks.Task<SaveReactionExecuteProgramActionResponse> SaveReactionExecuteProgramActionAsync(SaveReactionExecuteProgramActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionRecordVideoAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionRecordVideoActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveReactionRecordVideoActionResponse SaveReactionRecordVideoAction(SaveReactionRecordVideoActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionRecordVideoAction", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionRecordVideoActionResponse")]
        System.Threading.Tasks.Task<SaveReactionRecordVideoActionResponse> SaveReactionRecordVideoActionAsync(SaveReactionRecordVideoActionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReport", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReportResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddReportResponse AddReport(AddReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReport", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReportResponse")]
        System.Threading.Tasks.Task<AddReportResponse> AddReportAsync(AddReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReport", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReportResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveReportResponse SaveReport(SaveReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReport", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReportResponse")]
        System.Threading.Tasks.Task<SaveReportResponse> SaveReportAsync(SaveReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReport", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReportResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveReport(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReport", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReportResponse")]
        System.Threading.Tasks.Task RemoveReportAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriversFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriversFromReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveDriversFromReportParametersResponse RemoveDriversFromReportParameters(RemoveDriversFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriversFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriversFromReportParametersResponse")]
        System.Threading.Tasks.Task<RemoveDriversFromReportParametersResponse> RemoveDriversFromReportParametersAsync(RemoveDriversFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriversToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriversToReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddDriversToReportParametersResponse AddDriversToReportParameters(AddDriversToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriversToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriversToReportParametersResponse")]
        System.Threading.Tasks.Task<AddDriversToReportParametersResponse> AddDriversToReportParametersAsync(AddDriversToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveLogMessageSubtypesFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveLogMessageSubtypesFromReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveLogMessageSubtypesFromReportParametersResponse RemoveLogMessageSubtypesFromReportParameters(RemoveLogMessageSubtypesFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveLogMessageSubtypesFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveLogMessageSubtypesFromReportParametersResponse")]
        System.Threading.Tasks.Task<RemoveLogMessageSubtypesFromReportParametersResponse> RemoveLogMessageSubtypesFromReportParametersAsync(RemoveLogMessageSubtypesFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLogMessageSubtypesToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLogMessageSubtypesToReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddLogMessageSubtypesToReportParametersResponse AddLogMessageSubtypesToReportParameters(AddLogMessageSubtypesToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLogMessageSubtypesToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLogMessageSubtypesToReportParametersResponse")]
        System.Threading.Tasks.Task<AddLogMessageSubtypesToReportParametersResponse> AddLogMessageSubtypesToReportParametersAsync(AddLogMessageSubtypesToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeeGroupsToReportParametersResponse AddEmployeeGroupsToReportParameters(AddEmployeeGroupsToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToReportParametersResponse")]
        System.Threading.Tasks.Task<AddEmployeeGroupsToReportParametersResponse> AddEmployeeGroupsToReportParametersAsync(AddEmployeeGroupsToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReportParametersByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReportParametersByGroupsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeesToReportParametersByGroupsResponse AddEmployeesToReportParametersByGroups(AddEmployeesToReportParametersByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReportParametersByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReportParametersByGroupsResponse")]
        System.Threading.Tasks.Task<AddEmployeesToReportParametersByGroupsResponse> AddEmployeesToReportParametersByGroupsAsync(AddEmployeesToReportParametersByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReportParametersByTabNumbers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReportParametersByTabNumbersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeesToReportParametersByTabNumbersResponse AddEmployeesToReportParametersByTabNumbers(AddEmployeesToReportParametersByTabNumbersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReportParametersByTabNumbers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReportParametersByTabNumbersResponse")]
        System.Threading.Tasks.Task<AddEmployeesToReportParametersByTabNumbersResponse> AddEmployeesToReportParametersByTabNumbersAsync(AddEmployeesToReportParametersByTabNumbersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupsFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupsFromReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveEmployeeGroupsFromReportParametersResponse RemoveEmployeeGroupsFromReportParameters(RemoveEmployeeGroupsFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupsFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupsFromReportParametersResponse")]
        System.Threading.Tasks.Task<RemoveEmployeeGroupsFromReportParametersResponse> RemoveEmployeeGroupsFromReportParametersAsync(RemoveEmployeeGroupsFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeFromReportParametersByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeFromReportParametersByGroupsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveEmployeeFromReportParametersByGroupsResponse RemoveEmployeeFromReportParametersByGroups(RemoveEmployeeFromReportParametersByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeFromReportParametersByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeFromReportParametersByGroupsResponse")]
        System.Threading.Tasks.Task<RemoveEmployeeFromReportParametersByGroupsResponse> RemoveEmployeeFromReportParametersByGroupsAsync(RemoveEmployeeFromReportParametersByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeesToReportParametersResponse AddEmployeesToReportParameters(AddEmployeesToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReportParametersResponse")]
        System.Threading.Tasks.Task<AddEmployeesToReportParametersResponse> AddEmployeesToReportParametersAsync(AddEmployeesToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesFromReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveEmployeesFromReportParametersResponse RemoveEmployeesFromReportParameters(RemoveEmployeesFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesFromReportParametersResponse")]
        System.Threading.Tasks.Task<RemoveEmployeesFromReportParametersResponse> RemoveEmployeesFromReportParametersAsync(RemoveEmployeesFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesToReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddWorkZonesToReportParametersResponse AddWorkZonesToReportParameters(AddWorkZonesToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesToReportParametersResponse")]
        System.Threading.Tasks.Task<AddWorkZonesToReportParametersResponse> AddWorkZonesToReportParametersAsync(AddWorkZonesToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZonesFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZonesFromReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveWorkZonesFromReportParametersResponse RemoveWorkZonesFromReportParameters(RemoveWorkZonesFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZonesFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZonesFromReportParametersResponse")]
        System.Threading.Tasks.Task<RemoveWorkZonesFromReportParametersResponse> RemoveWorkZonesFromReportParametersAsync(RemoveWorkZonesFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddVehicleTypesToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddVehicleTypesToReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddVehicleTypesToReportParametersResponse AddVehicleTypesToReportParameters(AddVehicleTypesToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddVehicleTypesToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddVehicleTypesToReportParametersResponse")]
        System.Threading.Tasks.Task<AddVehicleTypesToReportParametersResponse> AddVehicleTypesToReportParametersAsync(AddVehicleTypesToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveVehicleTypesFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveVehicleTypesFromReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveVehicleTypesFromReportParametersResponse RemoveVehicleTypesFromReportParameters(RemoveVehicleTypesFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveVehicleTypesFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveVehicleTypesFromReportParametersResponse")]
        System.Threading.Tasks.Task<RemoveVehicleTypesFromReportParametersResponse> RemoveVehicleTypesFromReportParametersAsync(RemoveVehicleTypesFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddVehiclesToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddVehiclesToReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddVehiclesToReportParametersResponse AddVehiclesToReportParameters(AddVehiclesToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddVehiclesToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddVehiclesToReportParametersResponse")]
        System.Threading.Tasks.Task<AddVehiclesToReportParametersResponse> AddVehiclesToReportParametersAsync(AddVehiclesToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveVehiclesFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveVehiclesFromReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveVehiclesFromReportParametersResponse RemoveVehiclesFromReportParameters(RemoveVehiclesFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveVehiclesFromReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveVehiclesFromReportParametersResponse")]
        System.Threading.Tasks.Task<RemoveVehiclesFromReportParametersResponse> RemoveVehiclesFromReportParametersAsync(RemoveVehiclesFromReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReactionEventResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddReactionEventResponse AddReactionEvent(AddReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddReactionEventResponse")]
        System.Threading.Tasks.Task<AddReactionEventResponse> AddReactionEventAsync(AddReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionEventCommonData", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionEventCommonDataResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveReactionEventCommonDataResponse SaveReactionEventCommonData(SaveReactionEventCommonDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionEventCommonData", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionEventCommonDataResponse")]
        System.Threading.Tasks.Task<SaveReactionEventCommonDataResponse> SaveReactionEventCommonDataAsync(SaveReactionEventCommonDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReactionEvents", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReactionEventsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveReactionEventsResponse RemoveReactionEvents(RemoveReactionEventsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReactionEvents", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveReactionEventsResponse")]
        System.Threading.Tasks.Task<RemoveReactionEventsResponse> RemoveReactionEventsAsync(RemoveReactionEventsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionEventResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeesToReactionEventResponse AddEmployeesToReactionEvent(AddEmployeesToReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionEventResponse")]
        System.Threading.Tasks.Task<AddEmployeesToReactionEventResponse> AddEmployeesToReactionEventAsync(AddEmployeesToReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesFromReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesFromReactionEventResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveEmployeesFromReactionEventResponse RemoveEmployeesFromReactionEvent(RemoveEmployeesFromReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesFromReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesFromReactionEventResponse")]
        System.Threading.Tasks.Task<RemoveEmployeesFromReactionEventResponse> RemoveEmployeesFromReactionEventAsync(RemoveEmployeesFromReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToReactionEventResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeeGroupsToReactionEventResponse AddEmployeeGroupsToReactionEvent(AddEmployeeGroupsToReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToReactionEventResponse")]
        System.Threading.Tasks.Task<AddEmployeeGroupsToReactionEventResponse> AddEmployeeGroupsToReactionEventAsync(AddEmployeeGroupsToReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionEventByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionEventByGroupsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeesToReactionEventByGroupsResponse AddEmployeesToReactionEventByGroups(AddEmployeesToReactionEventByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionEventByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToReactionEventByGroupsResponse")]
        System.Threading.Tasks.Task<AddEmployeesToReactionEventByGroupsResponse> AddEmployeesToReactionEventByGroupsAsync(AddEmployeesToReactionEventByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupsFromReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupsFromReactionEventResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveEmployeeGroupsFromReactionEventResponse RemoveEmployeeGroupsFromReactionEvent(RemoveEmployeeGroupsFromReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupsFromReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupsFromReactionEventResponse")]
        System.Threading.Tasks.Task<RemoveEmployeeGroupsFromReactionEventResponse> RemoveEmployeeGroupsFromReactionEventAsync(RemoveEmployeeGroupsFromReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeFromReactionEventByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeFromReactionEventByGroupsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveEmployeeFromReactionEventByGroupsResponse RemoveEmployeeFromReactionEventByGroups(RemoveEmployeeFromReactionEventByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeFromReactionEventByGroups", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeFromReactionEventByGroupsResponse")]
        System.Threading.Tasks.Task<RemoveEmployeeFromReactionEventByGroupsResponse> RemoveEmployeeFromReactionEventByGroupsAsync(RemoveEmployeeFromReactionEventByGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriversToReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriversToReactionEventResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddDriversToReactionEventResponse AddDriversToReactionEvent(AddDriversToReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriversToReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriversToReactionEventResponse")]
        System.Threading.Tasks.Task<AddDriversToReactionEventResponse> AddDriversToReactionEventAsync(AddDriversToReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriversFromReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriversFromReactionEventResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveDriversFromReactionEventResponse RemoveDriversFromReactionEvent(RemoveDriversFromReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriversFromReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriversFromReactionEventResponse")]
        System.Threading.Tasks.Task<RemoveDriversFromReactionEventResponse> RemoveDriversFromReactionEventAsync(RemoveDriversFromReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLogMessageSubtypesToReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLogMessageSubtypesToReactionEventResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddLogMessageSubtypesToReactionEventResponse AddLogMessageSubtypesToReactionEvent(AddLogMessageSubtypesToReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLogMessageSubtypesToReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddLogMessageSubtypesToReactionEventResponse")]
        System.Threading.Tasks.Task<AddLogMessageSubtypesToReactionEventResponse> AddLogMessageSubtypesToReactionEventAsync(AddLogMessageSubtypesToReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveLogMessageSubtypesFromReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveLogMessageSubtypesFromReactionEventResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveLogMessageSubtypesFromReactionEventResponse RemoveLogMessageSubtypesFromReactionEvent(RemoveLogMessageSubtypesFromReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveLogMessageSubtypesFromReactionEvent", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveLogMessageSubtypesFromReactionEventResponse")]
        System.Threading.Tasks.Task<RemoveLogMessageSubtypesFromReactionEventResponse> RemoveLogMessageSubtypesFromReactionEventAsync(RemoveLogMessageSubtypesFromReactionEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddSwitchedOffLogMessageSubtypesToWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddSwitchedOffLogMessageSubtypesToWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddSwitchedOffLogMessageSubtypesToWorkplaceResponse AddSwitchedOffLogMessageSubtypesToWorkplace(AddSwitchedOffLogMessageSubtypesToWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddSwitchedOffLogMessageSubtypesToWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddSwitchedOffLogMessageSubtypesToWorkplaceResponse")]
        System.Threading.Tasks.Task<AddSwitchedOffLogMessageSubtypesToWorkplaceResponse> AddSwitchedOffLogMessageSubtypesToWorkplaceAsync(AddSwitchedOffLogMessageSubtypesToWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveSwitchedOffLogMessageSubtypesFromWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveSwitchedOffLogMessageSubtypesFromWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveSwitchedOffLogMessageSubtypesFromWorkplaceResponse RemoveSwitchedOffLogMessageSubtypesFromWorkplace(RemoveSwitchedOffLogMessageSubtypesFromWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveSwitchedOffLogMessageSubtypesFromWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveSwitchedOffLogMessageSubtypesFromWorkplaceResponse")]
        System.Threading.Tasks.Task<RemoveSwitchedOffLogMessageSubtypesFromWorkplaceResponse> RemoveSwitchedOffLogMessageSubtypesFromWorkplaceAsync(RemoveSwitchedOffLogMessageSubtypesFromWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetRemoteTerminalSettingsByWorkplaceModuleId", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetRemoteTerminalSettingsByWorkplaceModuleIdResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetRemoteTerminalSettingsByWorkplaceModuleIdResponse SetRemoteTerminalSettingsByWorkplaceModuleId(SetRemoteTerminalSettingsByWorkplaceModuleIdRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetRemoteTerminalSettingsByWorkplaceModuleId", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetRemoteTerminalSettingsByWorkplaceModuleIdResponse")]
        System.Threading.Tasks.Task<SetRemoteTerminalSettingsByWorkplaceModuleIdResponse> SetRemoteTerminalSettingsByWorkplaceModuleIdAsync(SetRemoteTerminalSettingsByWorkplaceModuleIdRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddSwitchedOffLogDriversToWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddSwitchedOffLogDriversToWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddSwitchedOffLogDriversToWorkplaceResponse AddSwitchedOffLogDriversToWorkplace(AddSwitchedOffLogDriversToWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddSwitchedOffLogDriversToWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddSwitchedOffLogDriversToWorkplaceResponse")]
        System.Threading.Tasks.Task<AddSwitchedOffLogDriversToWorkplaceResponse> AddSwitchedOffLogDriversToWorkplaceAsync(AddSwitchedOffLogDriversToWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveSwitchedOffLogDriversFromWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveSwitchedOffLogDriversFromWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveSwitchedOffLogDriversFromWorkplaceResponse RemoveSwitchedOffLogDriversFromWorkplace(RemoveSwitchedOffLogDriversFromWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveSwitchedOffLogDriversFromWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveSwitchedOffLogDriversFromWorkplaceResponse")]
        Task<RemoveSwitchedOffLogDriversFromWorkplaceResponse> RemoveSwitchedOffLogDriversFromWorkplaceAsync(RemoveSwitchedOffLogDriversFromWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionEventsFromDevices", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionEventsFromDevicesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveReactionEventsFromDevicesResponse SaveReactionEventsFromDevices(SaveReactionEventsFromDevicesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionEventsFromDevices", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveReactionEventsFromDevicesResponse")]
        Task<SaveReactionEventsFromDevicesResponse> SaveReactionEventsFromDevicesAsync(SaveReactionEventsFromDevicesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetViolationPlan", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetViolationPlanResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetViolationPlanResponse GetViolationPlan(GetViolationPlanRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetViolationPlan", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetViolationPlanResponse")]
        Task<GetViolationPlanResponse> GetViolationPlanAsync(GetViolationPlanRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetViolationPlan", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetViolationPlanResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetViolationPlanResponse SetViolationPlan(SetViolationPlanRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetViolationPlan", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetViolationPlanResponse")]
        Task<SetViolationPlanResponse> SetViolationPlanAsync(SetViolationPlanRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddBranch", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddBranchResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddBranchResponse AddBranch(AddBranchRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddBranch", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddBranchResponse")]
        Task<AddBranchResponse> AddBranchAsync(AddBranchRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveBranch", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveBranchResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveBranchResponse SaveBranch(SaveBranchRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveBranch", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveBranchResponse")]
        Task<SaveBranchResponse> SaveBranchAsync(SaveBranchRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveBranch", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveBranchResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveBranch(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveBranch", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveBranchResponse")]
        Task RemoveBranchAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsAccessLevelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveAcsAccessLevelResponse SaveAcsAccessLevel(SaveAcsAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsAccessLevelResponse")]
        Task<SaveAcsAccessLevelResponse> SaveAcsAccessLevelAsync(SaveAcsAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsAccessLevelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveAcsAccessLevelResponse RemoveAcsAccessLevel(RemoveAcsAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsAccessLevelResponse")]
        Task<RemoveAcsAccessLevelResponse> RemoveAcsAccessLevelAsync(RemoveAcsAccessLevelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsAccessPointResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAcsAccessPointResponse AddAcsAccessPoint(AddAcsAccessPointRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAcsAccessPointResponse")]
        Task<AddAcsAccessPointResponse> AddAcsAccessPointAsync(AddAcsAccessPointRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsAccessPointResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveAcsAccessPointResponse SaveAcsAccessPoint(SaveAcsAccessPointRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAcsAccessPointResponse")]
        Task<SaveAcsAccessPointResponse> SaveAcsAccessPointAsync(SaveAcsAccessPointRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsAccessPointResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveAcsAccessPoint(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAcsAccessPointResponse")]
        Task RemoveAcsAccessPointAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ReplaceAccessPointDriver", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ReplaceAccessPointDriverResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ReplaceAccessPointDriverResponse ReplaceAccessPointDriver(ReplaceAccessPointDriverRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ReplaceAccessPointDriver", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ReplaceAccessPointDriverResponse")]
        Task<ReplaceAccessPointDriverResponse> ReplaceAccessPointDriverAsync(ReplaceAccessPointDriverRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToSecurityGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToSecurityGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeesToSecurityGroupResponse AddEmployeesToSecurityGroup(AddEmployeesToSecurityGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToSecurityGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeesToSecurityGroupResponse")]
        Task<AddEmployeesToSecurityGroupResponse> AddEmployeesToSecurityGroupAsync(AddEmployeesToSecurityGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesToSecurityGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesToSecurityGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveEmployeesToSecurityGroupResponse RemoveEmployeesToSecurityGroup(RemoveEmployeesToSecurityGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesToSecurityGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeesToSecurityGroupResponse")]
        Task<RemoveEmployeesToSecurityGroupResponse> RemoveEmployeesToSecurityGroupAsync(RemoveEmployeesToSecurityGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeWithPeriod", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeWithPeriodResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAccessLevelsToEmployeeWithPeriodResponse AddAccessLevelsToEmployeeWithPeriod(AddAccessLevelsToEmployeeWithPeriodRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeWithPeriod", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeWithPeriodResponse")]
        Task<AddAccessLevelsToEmployeeWithPeriodResponse> AddAccessLevelsToEmployeeWithPeriodAsync(AddAccessLevelsToEmployeeWithPeriodRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeGroupWithPeriod", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeGroupWithPeriodResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAccessLevelsToEmployeeGroupWithPeriodResponse AddAccessLevelsToEmployeeGroupWithPeriod(AddAccessLevelsToEmployeeGroupWithPeriodRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeGroupWithPeriod", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeGroupWithPeriodResponse")]
        Task<AddAccessLevelsToEmployeeGroupWithPeriodResponse> AddAccessLevelsToEmployeeGroupWithPeriodAsync(AddAccessLevelsToEmployeeGroupWithPeriodRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAccessLevelsToEmployeeResponse AddAccessLevelsToEmployee(AddAccessLevelsToEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeResponse")]
        Task<AddAccessLevelsToEmployeeResponse> AddAccessLevelsToEmployeeAsync(AddAccessLevelsToEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAccessLevelsToEmployeeGroupResponse AddAccessLevelsToEmployeeGroup(AddAccessLevelsToEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeGroupResponse")]
        Task<AddAccessLevelsToEmployeeGroupResponse> AddAccessLevelsToEmployeeGroupAsync(AddAccessLevelsToEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelsFromEmployeeForce", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelsFromEmployeeForceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveAccessLevelsFromEmployeeForceResponse RemoveAccessLevelsFromEmployeeForce(RemoveAccessLevelsFromEmployeeForceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelsFromEmployeeForce", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelsFromEmployeeForceResponse")]
        Task<RemoveAccessLevelsFromEmployeeForceResponse> RemoveAccessLevelsFromEmployeeForceAsync(RemoveAccessLevelsFromEmployeeForceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeForce", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeForceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddAccessLevelsToEmployeeForceResponse AddAccessLevelsToEmployeeForce(AddAccessLevelsToEmployeeForceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeForce", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddAccessLevelsToEmployeeForceResponse")]
        Task<AddAccessLevelsToEmployeeForceResponse> AddAccessLevelsToEmployeeForceAsync(AddAccessLevelsToEmployeeForceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelFromEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelFromEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveAccessLevelFromEmployeeResponse RemoveAccessLevelFromEmployee(RemoveAccessLevelFromEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelFromEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelFromEmployeeResponse")]
        Task<RemoveAccessLevelFromEmployeeResponse> RemoveAccessLevelFromEmployeeAsync(RemoveAccessLevelFromEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelFromEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelFromEmployeeGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemoveAccessLevelFromEmployeeGroupResponse RemoveAccessLevelFromEmployeeGroup(CalraTec.RemoveAccessLevelFromEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelFromEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelFromEmployeeGroupResponse")]
        System.Threading.Tasks.Task<CalraTec.RemoveAccessLevelFromEmployeeGroupResponse> RemoveAccessLevelFromEmployeeGroupAsync(CalraTec.RemoveAccessLevelFromEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByEmployeeID", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByEmployeeIDResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetAccessLevelsByEmployeeIDResponse GetAccessLevelsByEmployeeID(CalraTec.GetAccessLevelsByEmployeeIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByEmployeeID", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByEmployeeIDResponse")]
        System.Threading.Tasks.Task<CalraTec.GetAccessLevelsByEmployeeIDResponse> GetAccessLevelsByEmployeeIDAsync(CalraTec.GetAccessLevelsByEmployeeIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByEmployeeIDIncludeRemovedEmployees", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResponse GetAccessLevelsByEmployeeIDIncludeRemovedEmployees(CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByEmployeeIDIncludeRemovedEmployees", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResponse")]
        System.Threading.Tasks.Task<CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesResponse> GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesAsync(CalraTec.GetAccessLevelsByEmployeeIDIncludeRemovedEmployeesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByDriverID", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByDriverIDResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetAccessLevelsByDriverIDResponse GetAccessLevelsByDriverID(CalraTec.GetAccessLevelsByDriverIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByDriverID", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByDriverIDResponse")]
        System.Threading.Tasks.Task<CalraTec.GetAccessLevelsByDriverIDResponse> GetAccessLevelsByDriverIDAsync(CalraTec.GetAccessLevelsByDriverIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetBiometricPermissions", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetBiometricPermissionsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetBiometricPermissionsResponse GetBiometricPermissions(CalraTec.GetBiometricPermissionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetBiometricPermissions", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetBiometricPermissionsResponse")]
        System.Threading.Tasks.Task<CalraTec.GetBiometricPermissionsResponse> GetBiometricPermissionsAsync(CalraTec.GetBiometricPermissionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByEmployeeGroupID", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByEmployeeGroupIDResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetAccessLevelsByEmployeeGroupIDResponse GetAccessLevelsByEmployeeGroupID(CalraTec.GetAccessLevelsByEmployeeGroupIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByEmployeeGroupID", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAccessLevelsByEmployeeGroupIDResponse")]
        System.Threading.Tasks.Task<CalraTec.GetAccessLevelsByEmployeeGroupIDResponse> GetAccessLevelsByEmployeeGroupIDAsync(CalraTec.GetAccessLevelsByEmployeeGroupIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAllAccessLevelsByEmployeeGroupID", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAllAccessLevelsByEmployeeGroupIDResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetAllAccessLevelsByEmployeeGroupIDResponse GetAllAccessLevelsByEmployeeGroupID(CalraTec.GetAllAccessLevelsByEmployeeGroupIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAllAccessLevelsByEmployeeGroupID", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetAllAccessLevelsByEmployeeGroupIDResponse")]
        System.Threading.Tasks.Task<CalraTec.GetAllAccessLevelsByEmployeeGroupIDResponse> GetAllAccessLevelsByEmployeeGroupIDAsync(CalraTec.GetAllAccessLevelsByEmployeeGroupIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeParentAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeParentAccessLevelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetUseEmployeeParentAccessLevel(string employeeID, bool isUseParentAccessLevel, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeParentAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeParentAccessLevelResponse")]
        System.Threading.Tasks.Task SetUseEmployeeParentAccessLevelAsync(string employeeID, bool isUseParentAccessLevel, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeGroupParentAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeGroupParentAccessLevelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetUseEmployeeGroupParentAccessLevel(string employeeGroupID, bool isUseParentAccessLevel, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeGroupParentAccessLevel", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeGroupParentAccessLevelResponse")]
        System.Threading.Tasks.Task SetUseEmployeeGroupParentAccessLevelAsync(string employeeGroupID, bool isUseParentAccessLevel, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetKeysChanges", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetKeysChangesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetKeysChangesResponse GetKeysChanges(CalraTec.GetKeysChangesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetKeysChanges", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetKeysChangesResponse")]
        System.Threading.Tasks.Task<CalraTec.GetKeysChangesResponse> GetKeysChangesAsync(CalraTec.GetKeysChangesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ProcessOnChangeDriver", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ProcessOnChangeDriverResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.ProcessOnChangeDriverResponse ProcessOnChangeDriver(CalraTec.ProcessOnChangeDriverRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ProcessOnChangeDriver", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ProcessOnChangeDriverResponse")]
        System.Threading.Tasks.Task<CalraTec.ProcessOnChangeDriverResponse> ProcessOnChangeDriverAsync(CalraTec.ProcessOnChangeDriverRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ProcessSyncDriver", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ProcessSyncDriverResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.ProcessSyncDriverResponse ProcessSyncDriver(CalraTec.ProcessSyncDriverRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ProcessSyncDriver", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ProcessSyncDriverResponse")]
        System.Threading.Tasks.Task<CalraTec.ProcessSyncDriverResponse> ProcessSyncDriverAsync(CalraTec.ProcessSyncDriverRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ProcessSyncDriverLight", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ProcessSyncDriverLightResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.ProcessSyncDriverLightResponse ProcessSyncDriverLight(CalraTec.ProcessSyncDriverLightRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ProcessSyncDriverLight", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ProcessSyncDriverLightResponse")]
        System.Threading.Tasks.Task<CalraTec.ProcessSyncDriverLightResponse> ProcessSyncDriverLightAsync(CalraTec.ProcessSyncDriverLightRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetCustomizableDaysChanges", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetCustomizableDaysChangesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetCustomizableDaysChangesResponse GetCustomizableDaysChanges(CalraTec.GetCustomizableDaysChangesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetCustomizableDaysChanges", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetCustomizableDaysChangesResponse")]
        System.Threading.Tasks.Task<CalraTec.GetCustomizableDaysChangesResponse> GetCustomizableDaysChangesAsync(CalraTec.GetCustomizableDaysChangesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Import", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ImportResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.ImportResponse Import(CalraTec.ImportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Import", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ImportResponse")]
        System.Threading.Tasks.Task<CalraTec.ImportResponse> ImportAsync(CalraTec.ImportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateDeviceDrivers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateDeviceDriversResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.UpdateDeviceDriversResponse UpdateDeviceDrivers(CalraTec.UpdateDeviceDriversRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateDeviceDrivers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateDeviceDriversResponse")]
        System.Threading.Tasks.Task<CalraTec.UpdateDeviceDriversResponse> UpdateDeviceDriversAsync(CalraTec.UpdateDeviceDriversRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddWorkplaceResponse AddWorkplace(CalraTec.AddWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkplaceResponse")]
        System.Threading.Tasks.Task<CalraTec.AddWorkplaceResponse> AddWorkplaceAsync(CalraTec.AddWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveWorkplaceResponse SaveWorkplace(CalraTec.SaveWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkplaceResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveWorkplaceResponse> SaveWorkplaceAsync(CalraTec.SaveWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveWorkplace(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkplaceResponse")]
        System.Threading.Tasks.Task RemoveWorkplaceAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkplaceModule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkplaceModuleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddWorkplaceModuleResponse AddWorkplaceModule(CalraTec.AddWorkplaceModuleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkplaceModule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkplaceModuleResponse")]
        System.Threading.Tasks.Task<CalraTec.AddWorkplaceModuleResponse> AddWorkplaceModuleAsync(CalraTec.AddWorkplaceModuleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkplaceModule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkplaceModuleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveWorkplaceModuleResponse SaveWorkplaceModule(CalraTec.SaveWorkplaceModuleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkplaceModule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkplaceModuleResponse")]
        System.Threading.Tasks.Task< CalraTec.SaveWorkplaceModuleResponse> SaveWorkplaceModuleAsync(CalraTec.SaveWorkplaceModuleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkplaceModule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkplaceModuleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveWorkplaceModule(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkplaceModule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkplaceModuleResponse")]
        System.Threading.Tasks.Task RemoveWorkplaceModuleAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddRootMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddRootMapResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddRootMapResponse AddRootMap(CalraTec.AddRootMapRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddRootMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddRootMapResponse")]
        System.Threading.Tasks.Task<CalraTec.AddRootMapResponse> AddRootMapAsync(CalraTec.AddRootMapRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddMapResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddMapResponse AddMap(CalraTec.AddMapRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddMapResponse")]
        System.Threading.Tasks.Task<CalraTec.AddMapResponse> AddMapAsync(CalraTec.AddMapRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveMapResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveMapResponse SaveMap(CalraTec.SaveMapRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveMapResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveMapResponse> SaveMapAsync(CalraTec.SaveMapRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveMapResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveMap(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveMapResponse")]
        System.Threading.Tasks.Task RemoveMapAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetMapImage", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetMapImageResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetMapImageResponse SetMapImage(CalraTec.SetMapImageRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetMapImage", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetMapImageResponse")]
        System.Threading.Tasks.Task<CalraTec.SetMapImageResponse> SetMapImageAsync(CalraTec.SetMapImageRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriverFigureToMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriverFigureToMapResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddDriverFigureToMapResponse AddDriverFigureToMap(CalraTec.AddDriverFigureToMapRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriverFigureToMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDriverFigureToMapResponse")]
        System.Threading.Tasks.Task<CalraTec.AddDriverFigureToMapResponse> AddDriverFigureToMapAsync(CalraTec.AddDriverFigureToMapRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateDriverFigureOnTheMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateDriverFigureOnTheMapResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.UpdateDriverFigureOnTheMapResponse UpdateDriverFigureOnTheMap(CalraTec.UpdateDriverFigureOnTheMapRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateDriverFigureOnTheMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateDriverFigureOnTheMapResponse")]
        System.Threading.Tasks.Task<CalraTec.UpdateDriverFigureOnTheMapResponse> UpdateDriverFigureOnTheMapAsync(CalraTec.UpdateDriverFigureOnTheMapRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriverFigureFromMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriverFigureFromMapResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveDriverFigureFromMap(string driverFigureId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriverFigureFromMap", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDriverFigureFromMapResponse")]
        System.Threading.Tasks.Task RemoveDriverFigureFromMapAsync(string driverFigureId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAcsConfiguratorSettingsByWorkplaceModule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAcsConfiguratorSettingsByWorkplaceModuleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleResponse SetAcsConfiguratorSettingsByWorkplaceModule(CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAcsConfiguratorSettingsByWorkplaceModule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAcsConfiguratorSettingsByWorkplaceModuleResponse")]
        System.Threading.Tasks.Task<CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleResponse> SetAcsConfiguratorSettingsByWorkplaceModuleAsync(CalraTec.SetAcsConfiguratorSettingsByWorkplaceModuleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetReportingServicesUrl", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetReportingServicesUrlResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetReportingServicesUrlResponse GetReportingServicesUrl(CalraTec.GetReportingServicesUrlRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetReportingServicesUrl", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetReportingServicesUrlResponse")]
        System.Threading.Tasks.Task<CalraTec.GetReportingServicesUrlResponse> GetReportingServicesUrlAsync(CalraTec.GetReportingServicesUrlRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetIncidentTypeToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetIncidentTypeToReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetIncidentTypeToReportParametersResponse SetIncidentTypeToReportParameters(CalraTec.SetIncidentTypeToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetIncidentTypeToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetIncidentTypeToReportParametersResponse")]
        System.Threading.Tasks.Task<CalraTec.SetIncidentTypeToReportParametersResponse> SetIncidentTypeToReportParametersAsync(CalraTec.SetIncidentTypeToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetBranchToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetBranchToReportParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetBranchToReportParametersResponse SetBranchToReportParameters(CalraTec.SetBranchToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetBranchToReportParameters", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetBranchToReportParametersResponse")]
        System.Threading.Tasks.Task<CalraTec.SetBranchToReportParametersResponse> SetBranchToReportParametersAsync(CalraTec.SetBranchToReportParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetIncidentArchiveReport", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetIncidentArchiveReportResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetIncidentArchiveReportResponse GetIncidentArchiveReport(CalraTec.GetIncidentArchiveReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetIncidentArchiveReport", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetIncidentArchiveReportResponse")]
        System.Threading.Tasks.Task<CalraTec.GetIncidentArchiveReportResponse> GetIncidentArchiveReportAsync(CalraTec.GetIncidentArchiveReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetIncidentStatisticReport", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetIncidentStatisticReportResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetIncidentStatisticReportResponse GetIncidentStatisticReport(CalraTec.GetIncidentStatisticReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetIncidentStatisticReport", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetIncidentStatisticReportResponse")]
        System.Threading.Tasks.Task<CalraTec.GetIncidentStatisticReportResponse> GetIncidentStatisticReportAsync(CalraTec.GetIncidentStatisticReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetIncidentStatisticReportByWeek", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetIncidentStatisticReportByWeekResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetIncidentStatisticReportByWeekResponse GetIncidentStatisticReportByWeek(CalraTec.GetIncidentStatisticReportByWeekRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetIncidentStatisticReportByWeek", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetIncidentStatisticReportByWeekResponse")]
        System.Threading.Tasks.Task<CalraTec.GetIncidentStatisticReportByWeekResponse> GetIncidentStatisticReportByWeekAsync(CalraTec.GetIncidentStatisticReportByWeekRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkSchedulesToEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkSchedulesToEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddWorkSchedulesToEmployeeResponse AddWorkSchedulesToEmployee(CalraTec.AddWorkSchedulesToEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkSchedulesToEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkSchedulesToEmployeeResponse")]
        System.Threading.Tasks.Task<CalraTec.AddWorkSchedulesToEmployeeResponse> AddWorkSchedulesToEmployeeAsync(CalraTec.AddWorkSchedulesToEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkSchedulesToEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkSchedulesToEmployeeGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddWorkSchedulesToEmployeeGroupResponse AddWorkSchedulesToEmployeeGroup(CalraTec.AddWorkSchedulesToEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkSchedulesToEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkSchedulesToEmployeeGroupResponse")]
        System.Threading.Tasks.Task<CalraTec.AddWorkSchedulesToEmployeeGroupResponse> AddWorkSchedulesToEmployeeGroupAsync(CalraTec.AddWorkSchedulesToEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkSchedulesFromEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkSchedulesFromEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemoveWorkSchedulesFromEmployeeResponse RemoveWorkSchedulesFromEmployee(CalraTec.RemoveWorkSchedulesFromEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkSchedulesFromEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkSchedulesFromEmployeeResponse")]
        System.Threading.Tasks.Task<CalraTec.RemoveWorkSchedulesFromEmployeeResponse> RemoveWorkSchedulesFromEmployeeAsync(CalraTec.RemoveWorkSchedulesFromEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkSchedulesFromEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkSchedulesFromEmployeeGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemoveWorkSchedulesFromEmployeeGroupResponse RemoveWorkSchedulesFromEmployeeGroup(CalraTec.RemoveWorkSchedulesFromEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkSchedulesFromEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkSchedulesFromEmployeeGroupResponse")]
        System.Threading.Tasks.Task<CalraTec.RemoveWorkSchedulesFromEmployeeGroupResponse> RemoveWorkSchedulesFromEmployeeGroupAsync(CalraTec.RemoveWorkSchedulesFromEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeParentWorkSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeParentWorkScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetUseEmployeeParentWorkSchedule(string employeeID, bool isUseParentWorkSchedule, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeParentWorkSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeParentWorkScheduleResponse")]
        System.Threading.Tasks.Task SetUseEmployeeParentWorkScheduleAsync(string employeeID, bool isUseParentWorkSchedule, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeGroupParentWorkSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeGroupParentWorkScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetUseEmployeeGroupParentWorkSchedule(string employeeGroupID, bool isUseParentWorkSchedule, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeGroupParentWorkSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeGroupParentWorkScheduleResponse")]
        System.Threading.Tasks.Task SetUseEmployeeGroupParentWorkScheduleAsync(string employeeGroupID, bool isUseParentWorkSchedule, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesToEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesToEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddWorkZonesToEmployeeResponse AddWorkZonesToEmployee(CalraTec.AddWorkZonesToEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesToEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesToEmployeeResponse")]
        System.Threading.Tasks.Task<CalraTec.AddWorkZonesToEmployeeResponse> AddWorkZonesToEmployeeAsync(CalraTec.AddWorkZonesToEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesToEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesToEmployeeGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddWorkZonesToEmployeeGroupResponse AddWorkZonesToEmployeeGroup(CalraTec.AddWorkZonesToEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesToEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesToEmployeeGroupResponse")]
        System.Threading.Tasks.Task<CalraTec.AddWorkZonesToEmployeeGroupResponse> AddWorkZonesToEmployeeGroupAsync(CalraTec.AddWorkZonesToEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZoneFromEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZoneFromEmployeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveWorkZoneFromEmployeeResponse RemoveWorkZoneFromEmployee(RemoveWorkZoneFromEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZoneFromEmployee", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZoneFromEmployeeResponse")]
        System.Threading.Tasks.Task<RemoveWorkZoneFromEmployeeResponse> RemoveWorkZoneFromEmployeeAsync(RemoveWorkZoneFromEmployeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZoneFromEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZoneFromEmployeeGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveWorkZoneFromEmployeeGroupResponse RemoveWorkZoneFromEmployeeGroup(RemoveWorkZoneFromEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZoneFromEmployeeGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZoneFromEmployeeGroupResponse")]
        System.Threading.Tasks.Task<RemoveWorkZoneFromEmployeeGroupResponse> RemoveWorkZoneFromEmployeeGroupAsync(RemoveWorkZoneFromEmployeeGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeParentWorkZone", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeParentWorkZoneResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetUseEmployeeParentWorkZone(string employeeID, bool isUseParentWorkZone, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeParentWorkZone", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeParentWorkZoneResponse")]
        System.Threading.Tasks.Task SetUseEmployeeParentWorkZoneAsync(string employeeID, bool isUseParentWorkZone, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeGroupParentWorkZone", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeGroupParentWorkZoneResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetUseEmployeeGroupParentWorkZone(string employeeGroupID, bool isUseParentWorkZone, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeGroupParentWorkZone", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetUseEmployeeGroupParentWorkZoneResponse")]
        System.Threading.Tasks.Task SetUseEmployeeGroupParentWorkZoneAsync(string employeeGroupID, bool isUseParentWorkZone, bool partOfCreateOperation);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDayType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDayTypeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddDayTypeResponse AddDayType(AddDayTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDayType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddDayTypeResponse")]
        System.Threading.Tasks.Task<AddDayTypeResponse> AddDayTypeAsync(AddDayTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkTimtable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkTimtableResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveWorkTimtableResponse SaveWorkTimtable(SaveWorkTimtableRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkTimtable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkTimtableResponse")]
        System.Threading.Tasks.Task<SaveWorkTimtableResponse> SaveWorkTimtableAsync(SaveWorkTimtableRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeeTimtable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeeTimtableResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveEmployeeTimtableResponse SaveEmployeeTimtable(SaveEmployeeTimtableRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeeTimtable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmployeeTimtableResponse")]
        System.Threading.Tasks.Task<SaveEmployeeTimtableResponse> SaveEmployeeTimtableAsync(SaveEmployeeTimtableRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveDayType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveDayTypeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveDayTypeResponse SaveDayType(SaveDayTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveDayType", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveDayTypeResponse")]
        System.Threading.Tasks.Task<SaveDayTypeResponse> SaveDayTypeAsync(SaveDayTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDayTypes", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDayTypesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveDayTypesResponse RemoveDayTypes(RemoveDayTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDayTypes", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveDayTypesResponse")]
        System.Threading.Tasks.Task<RemoveDayTypesResponse> RemoveDayTypesAsync(RemoveDayTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeleteWorkTimetable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeleteWorkTimetableResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DeleteWorkTimetable(string workScheduleId, System.DateTime beginDateTime);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeleteWorkTimetable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeleteWorkTimetableResponse")]
        System.Threading.Tasks.Task DeleteWorkTimetableAsync(string workScheduleId, System.DateTime beginDateTime);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeleteEmployeeTimetable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeleteEmployeeTimetableResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        DeleteEmployeeTimetableResponse DeleteEmployeeTimetable(DeleteEmployeeTimetableRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeleteEmployeeTimetable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/DeleteEmployeeTimetableResponse")]
        System.Threading.Tasks.Task<DeleteEmployeeTimetableResponse> DeleteEmployeeTimetableAsync(DeleteEmployeeTimetableRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateWorkTimeTable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateWorkTimeTableResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UpdateWorkTimeTableResponse UpdateWorkTimeTable(UpdateWorkTimeTableRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateWorkTimeTable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateWorkTimeTableResponse")]
        System.Threading.Tasks.Task<UpdateWorkTimeTableResponse> UpdateWorkTimeTableAsync(UpdateWorkTimeTableRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateEmployeeTimeTable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateEmployeeTimeTableResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UpdateEmployeeTimeTableResponse UpdateEmployeeTimeTable(UpdateEmployeeTimeTableRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateEmployeeTimeTable", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateEmployeeTimeTableResponse")]
        System.Threading.Tasks.Task<UpdateEmployeeTimeTableResponse> UpdateEmployeeTimeTableAsync(UpdateEmployeeTimeTableRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddWorkScheduleResponse AddWorkSchedule(AddWorkScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkScheduleResponse")]
        System.Threading.Tasks.Task<AddWorkScheduleResponse> AddWorkScheduleAsync(AddWorkScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkScheduleResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveWorkScheduleResponse SaveWorkSchedule(SaveWorkScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkSchedule", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkScheduleResponse")]
        System.Threading.Tasks.Task<SaveWorkScheduleResponse> SaveWorkScheduleAsync(SaveWorkScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkSchedules", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkSchedulesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveWorkSchedulesResponse RemoveWorkSchedules(RemoveWorkSchedulesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkSchedules", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkSchedulesResponse")]
        System.Threading.Tasks.Task<RemoveWorkSchedulesResponse> RemoveWorkSchedulesAsync(RemoveWorkSchedulesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZone", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZoneResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddWorkZoneResponse AddWorkZone(AddWorkZoneRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZone", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZoneResponse")]
        System.Threading.Tasks.Task<AddWorkZoneResponse> AddWorkZoneAsync(AddWorkZoneRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZones", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZonesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RemoveWorkZonesResponse RemoveWorkZones(RemoveWorkZonesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZones", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZonesResponse")]
        System.Threading.Tasks.Task<RemoveWorkZonesResponse> RemoveWorkZonesAsync(RemoveWorkZonesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkZone", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkZoneResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveWorkZoneResponse SaveWorkZone(SaveWorkZoneRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkZone", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkZoneResponse")]
        System.Threading.Tasks.Task<SaveWorkZoneResponse> SaveWorkZoneAsync(SaveWorkZoneRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesAccessPointResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddWorkZonesAccessPointResponse AddWorkZonesAccessPoint(AddWorkZonesAccessPointRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddWorkZonesAccessPointResponse")]
        System.Threading.Tasks.Task<AddWorkZonesAccessPointResponse> AddWorkZonesAccessPointAsync(AddWorkZonesAccessPointRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkZonesAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkZonesAccessPointResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveWorkZonesAccessPointResponse SaveWorkZonesAccessPoint(SaveWorkZonesAccessPointRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkZonesAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveWorkZonesAccessPointResponse")]
        System.Threading.Tasks.Task<SaveWorkZonesAccessPointResponse> SaveWorkZonesAccessPointAsync(SaveWorkZonesAccessPointRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZonesAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZonesAccessPointResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveWorkZonesAccessPoint(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZonesAccessPoint", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveWorkZonesAccessPointResponse")]
        System.Threading.Tasks.Task RemoveWorkZonesAccessPointAsync(string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SyncFindFace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SyncFindFaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SyncFindFace(string driverId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SyncFindFace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SyncFindFaceResponse")]
        System.Threading.Tasks.Task SyncFindFaceAsync(string driverId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ClearPhotoState", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ClearPhotoStateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ClearPhotoStateResponse ClearPhotoState(ClearPhotoStateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ClearPhotoState", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ClearPhotoStateResponse")]
        System.Threading.Tasks.Task<ClearPhotoStateResponse> ClearPhotoStateAsync(ClearPhotoStateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SyncFaceX", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SyncFaceXResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SyncFaceXResponse SyncFaceX(SyncFaceXRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SyncFaceX", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SyncFaceXResponse")]
        System.Threading.Tasks.Task<SyncFaceXResponse> SyncFaceXAsync(SyncFaceXRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ClearFaceX", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ClearFaceXResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ClearFaceXResponse ClearFaceX(ClearFaceXRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ClearFaceX", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/ClearFaceXResponse")]
        System.Threading.Tasks.Task<ClearFaceXResponse> ClearFaceXAsync(ClearFaceXRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveISS_IIDKs", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveISS_IIDKsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemoveISS_IIDKsResponse RemoveISS_IIDKs(CalraTec.RemoveISS_IIDKsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveISS_IIDKs", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveISS_IIDKsResponse")]
        System.Threading.Tasks.Task<CalraTec.RemoveISS_IIDKsResponse> RemoveISS_IIDKsAsync(CalraTec.RemoveISS_IIDKsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveISS_Recognition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveISS_RecognitionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemoveISS_RecognitionResponse RemoveISS_Recognition(CalraTec.RemoveISS_RecognitionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveISS_Recognition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveISS_RecognitionResponse")]
        System.Threading.Tasks.Task<CalraTec.RemoveISS_RecognitionResponse> RemoveISS_RecognitionAsync(CalraTec.RemoveISS_RecognitionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveISS_Drivers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveISS_DriversResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemoveISS_DriversResponse RemoveISS_Drivers(CalraTec.RemoveISS_DriversRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveISS_Drivers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveISS_DriversResponse")]
        System.Threading.Tasks.Task<CalraTec.RemoveISS_DriversResponse> RemoveISS_DriversAsync(CalraTec.RemoveISS_DriversRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Save_ISS_IIDK", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Save_ISS_IIDKResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.Save_ISS_IIDKResponse Save_ISS_IIDK(CalraTec.Save_ISS_IIDKRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Save_ISS_IIDK", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Save_ISS_IIDKResponse")]
        System.Threading.Tasks.Task<CalraTec.Save_ISS_IIDKResponse> Save_ISS_IIDKAsync(CalraTec.Save_ISS_IIDKRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Save_ISS_Recognition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Save_ISS_RecognitionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.Save_ISS_RecognitionResponse Save_ISS_Recognition(CalraTec.Save_ISS_RecognitionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Save_ISS_Recognition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Save_ISS_RecognitionResponse")]
        System.Threading.Tasks.Task<CalraTec.Save_ISS_RecognitionResponse> Save_ISS_RecognitionAsync(CalraTec.Save_ISS_RecognitionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Save_ISS_Driver", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Save_ISS_DriverResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.Save_ISS_DriverResponse Save_ISS_Driver(CalraTec.Save_ISS_DriverRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Save_ISS_Driver", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Save_ISS_DriverResponse")]
        System.Threading.Tasks.Task<CalraTec.Save_ISS_DriverResponse> Save_ISS_DriverAsync(CalraTec.Save_ISS_DriverRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_IIDK", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_IIDKResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.Add_ISS_IIDKResponse Add_ISS_IIDK(CalraTec.Add_ISS_IIDKRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_IIDK", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_IIDKResponse")]
        System.Threading.Tasks.Task<CalraTec.Add_ISS_IIDKResponse> Add_ISS_IIDKAsync(CalraTec.Add_ISS_IIDKRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_Recognition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_RecognitionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.Add_ISS_RecognitionResponse Add_ISS_Recognition(CalraTec.Add_ISS_RecognitionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_Recognition", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_RecognitionResponse")]
        System.Threading.Tasks.Task<CalraTec.Add_ISS_RecognitionResponse> Add_ISS_RecognitionAsync(CalraTec.Add_ISS_RecognitionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_Driver", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_DriverResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.Add_ISS_DriverResponse Add_ISS_Driver(CalraTec.Add_ISS_DriverRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_Driver", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_DriverResponse")]
        System.Threading.Tasks.Task<CalraTec.Add_ISS_DriverResponse> Add_ISS_DriverAsync(CalraTec.Add_ISS_DriverRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateSecurOSConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateSecurOSConfigurationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void UpdateSecurOSConfiguration(string iidkId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateSecurOSConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateSecurOSConfigurationResponse")]
        System.Threading.Tasks.Task UpdateSecurOSConfigurationAsync(string iidkId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetSecureOSCameras", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetSecureOSCamerasResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetSecureOSCamerasResponse GetSecureOSCameras(CalraTec.GetSecureOSCamerasRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetSecureOSCameras", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetSecureOSCamerasResponse")]
        System.Threading.Tasks.Task<CalraTec.GetSecureOSCamerasResponse> GetSecureOSCamerasAsync(CalraTec.GetSecureOSCamerasRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_DriverEventPlayback", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_DriverEventPlaybackResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.Add_ISS_DriverEventPlaybackResponse Add_ISS_DriverEventPlayback(CalraTec.Add_ISS_DriverEventPlaybackRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_DriverEventPlayback", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Add_ISS_DriverEventPlaybackResponse")]
        System.Threading.Tasks.Task<CalraTec.Add_ISS_DriverEventPlaybackResponse> Add_ISS_DriverEventPlaybackAsync(CalraTec.Add_ISS_DriverEventPlaybackRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Remove_ISS_DriverEventPlayback", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Remove_ISS_DriverEventPlaybackResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.Remove_ISS_DriverEventPlaybackResponse Remove_ISS_DriverEventPlayback(CalraTec.Remove_ISS_DriverEventPlaybackRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Remove_ISS_DriverEventPlayback", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/Remove_ISS_DriverEventPlaybackResponse")]
        System.Threading.Tasks.Task<CalraTec.Remove_ISS_DriverEventPlaybackResponse> Remove_ISS_DriverEventPlaybackAsync(CalraTec.Remove_ISS_DriverEventPlaybackRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadPanasonicConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadPanasonicConfigurationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.LoadPanasonicConfigurationResponse LoadPanasonicConfiguration(CalraTec.LoadPanasonicConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadPanasonicConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadPanasonicConfigurationResponse")]
        System.Threading.Tasks.Task<CalraTec.LoadPanasonicConfigurationResponse> LoadPanasonicConfigurationAsync(CalraTec.LoadPanasonicConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateBasIpDrivers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateBasIpDriversResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.UpdateBasIpDriversResponse UpdateBasIpDrivers(CalraTec.UpdateBasIpDriversRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateBasIpDrivers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/UpdateBasIpDriversResponse")]
        System.Threading.Tasks.Task<CalraTec.UpdateBasIpDriversResponse> UpdateBasIpDriversAsync(CalraTec.UpdateBasIpDriversRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadNTechLabRecognitionServiceConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadNTechLabRecognitionServiceConfigurationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.LoadNTechLabRecognitionServiceConfigurationResponse LoadNTechLabRecognitionServiceConfiguration(CalraTec.LoadNTechLabRecognitionServiceConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadNTechLabRecognitionServiceConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadNTechLabRecognitionServiceConfigurationResponse")]
        System.Threading.Tasks.Task<CalraTec.LoadNTechLabRecognitionServiceConfigurationResponse> LoadNTechLabRecognitionServiceConfigurationAsync(CalraTec.LoadNTechLabRecognitionServiceConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadKeyKeeperServiceConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadKeyKeeperServiceConfigurationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.LoadKeyKeeperServiceConfigurationResponse LoadKeyKeeperServiceConfiguration(CalraTec.LoadKeyKeeperServiceConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadKeyKeeperServiceConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadKeyKeeperServiceConfigurationResponse")]
        System.Threading.Tasks.Task<CalraTec.LoadKeyKeeperServiceConfigurationResponse> LoadKeyKeeperServiceConfigurationAsync(CalraTec.LoadKeyKeeperServiceConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetKeyKeeperSlotsStatus", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetKeyKeeperSlotsStatusResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetKeyKeeperSlotsStatusResponse GetKeyKeeperSlotsStatus(CalraTec.GetKeyKeeperSlotsStatusRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetKeyKeeperSlotsStatus", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetKeyKeeperSlotsStatusResponse")]
        System.Threading.Tasks.Task<CalraTec.GetKeyKeeperSlotsStatusResponse> GetKeyKeeperSlotsStatusAsync(CalraTec.GetKeyKeeperSlotsStatusRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetKeyLocation", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetKeyLocationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.GetKeyLocationResponse GetKeyLocation(CalraTec.GetKeyLocationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetKeyLocation", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/GetKeyLocationResponse")]
        System.Threading.Tasks.Task<CalraTec.GetKeyLocationResponse> GetKeyLocationAsync(CalraTec.GetKeyLocationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/OpenKeyKeeperDoorAndTakeKey", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/OpenKeyKeeperDoorAndTakeKeyResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.OpenKeyKeeperDoorAndTakeKeyResponse OpenKeyKeeperDoorAndTakeKey(CalraTec.OpenKeyKeeperDoorAndTakeKeyRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/OpenKeyKeeperDoorAndTakeKey", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/OpenKeyKeeperDoorAndTakeKeyResponse")]
        System.Threading.Tasks.Task<CalraTec.OpenKeyKeeperDoorAndTakeKeyResponse> OpenKeyKeeperDoorAndTakeKeyAsync(CalraTec.OpenKeyKeeperDoorAndTakeKeyRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/OpenKeyKeeperDoor", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/OpenKeyKeeperDoorResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.OpenKeyKeeperDoorResponse OpenKeyKeeperDoor(CalraTec.OpenKeyKeeperDoorRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/OpenKeyKeeperDoor", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/OpenKeyKeeperDoorResponse")]
        System.Threading.Tasks.Task<CalraTec.OpenKeyKeeperDoorResponse> OpenKeyKeeperDoorAsync(CalraTec.OpenKeyKeeperDoorRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadNUUOConfiguration", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/LoadNUUOConfigurationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.LoadNUUOConfigurationResponse LoadNUUOConfiguration(CalraTec.LoadNUUOConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmailAddress", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmailAddressResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemoveEmailAddressResponse RemoveEmailAddress(CalraTec.RemoveEmailAddressRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmailAddress", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmailAddressResponse")]
        System.Threading.Tasks.Task<CalraTec.RemoveEmailAddressResponse> RemoveEmailAddressAsync(CalraTec.RemoveEmailAddressRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddPhoneNumber", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddPhoneNumberResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddPhoneNumberResponse AddPhoneNumber(CalraTec.AddPhoneNumberRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddPhoneNumber", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddPhoneNumberResponse")]
        System.Threading.Tasks.Task<CalraTec.AddPhoneNumberResponse> AddPhoneNumberAsync(CalraTec.AddPhoneNumberRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SavePhoneNumber", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SavePhoneNumberResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SavePhoneNumberResponse SavePhoneNumber(CalraTec.SavePhoneNumberRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SavePhoneNumber", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SavePhoneNumberResponse")]
        System.Threading.Tasks.Task<CalraTec.SavePhoneNumberResponse> SavePhoneNumberAsync(CalraTec.SavePhoneNumberRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemovePhoneNumbers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemovePhoneNumbersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemovePhoneNumbersResponse RemovePhoneNumbers(CalraTec.RemovePhoneNumbersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemovePhoneNumbers", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemovePhoneNumbersResponse")]
        System.Threading.Tasks.Task<CalraTec.RemovePhoneNumbersResponse> RemovePhoneNumbersAsync(CalraTec.RemovePhoneNumbersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmailDistributionAddress", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmailDistributionAddressResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddEmailDistributionAddressResponse AddEmailDistributionAddress(CalraTec.AddEmailDistributionAddressRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmailDistributionAddress", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmailDistributionAddressResponse")]
        System.Threading.Tasks.Task<CalraTec.AddEmailDistributionAddressResponse> AddEmailDistributionAddressAsync(CalraTec.AddEmailDistributionAddressRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmailDistributionAddress", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmailDistributionAddressResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveEmailDistributionAddressResponse SaveEmailDistributionAddress(CalraTec.SaveEmailDistributionAddressRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmailDistributionAddress", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveEmailDistributionAddressResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveEmailDistributionAddressResponse> SaveEmailDistributionAddressAsync(CalraTec.SaveEmailDistributionAddressRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmailDistributionAddresses", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmailDistributionAddressesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.RemoveEmailDistributionAddressesResponse RemoveEmailDistributionAddresses(CalraTec.RemoveEmailDistributionAddressesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmailDistributionAddresses", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmailDistributionAddressesResponse")]
        System.Threading.Tasks.Task<CalraTec.RemoveEmailDistributionAddressesResponse> RemoveEmailDistributionAddressesAsync(CalraTec.RemoveEmailDistributionAddressesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetFilterTagsForResource", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetFilterTagsForResourceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetFilterTagsForResourceResponse SetFilterTagsForResource(CalraTec.SetFilterTagsForResourceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetFilterTagsForResource", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetFilterTagsForResourceResponse")]
        System.Threading.Tasks.Task<CalraTec.SetFilterTagsForResourceResponse> SetFilterTagsForResourceAsync(CalraTec.SetFilterTagsForResourceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetTagsForResource", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetTagsForResourceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetTagsForResourceResponse SetTagsForResource(CalraTec.SetTagsForResourceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetTagsForResource", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetTagsForResourceResponse")]
        System.Threading.Tasks.Task<CalraTec.SetTagsForResourceResponse> SetTagsForResourceAsync(CalraTec.SetTagsForResourceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAccessPoint2CameraChain", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAccessPoint2CameraChainResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetAccessPoint2CameraChainResponse SetAccessPoint2CameraChain(CalraTec.SetAccessPoint2CameraChainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAccessPoint2CameraChain", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAccessPoint2CameraChainResponse")]
        System.Threading.Tasks.Task<CalraTec.SetAccessPoint2CameraChainResponse> SetAccessPoint2CameraChainAsync(CalraTec.SetAccessPoint2CameraChainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddFolderResponse AddFolder(CalraTec.AddFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFolderResponse")]
        System.Threading.Tasks.Task<CalraTec.AddFolderResponse> AddFolderAsync(CalraTec.AddFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveFolderResponse SaveFolder(CalraTec.SaveFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFolderResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveFolderResponse> SaveFolderAsync(CalraTec.SaveFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.MoveFolderResponse MoveFolder(CalraTec.MoveFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveFolderResponse")]
        System.Threading.Tasks.Task<CalraTec.MoveFolderResponse> MoveFolderAsync(CalraTec.MoveFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveFolder(CalraTec.OwnerType owner, string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFolderResponse")]
        System.Threading.Tasks.Task RemoveFolderAsync(CalraTec.OwnerType owner, string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelFromFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelFromFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveAccessLevelFromFolder(string levelID, string favoriteFolderID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelFromFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveAccessLevelFromFolderResponse")]
        System.Threading.Tasks.Task RemoveAccessLevelFromFolderAsync(string levelID, string favoriteFolderID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAccessLevelToFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAccessLevelToFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetAccessLevelToFolderResponse SetAccessLevelToFolder(CalraTec.SetAccessLevelToFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAccessLevelToFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetAccessLevelToFolderResponse")]
        System.Threading.Tasks.Task<CalraTec.SetAccessLevelToFolderResponse> SetAccessLevelToFolderAsync(CalraTec.SetAccessLevelToFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFavoriteFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFavoriteFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddFavoriteFolderResponse AddFavoriteFolder(CalraTec.AddFavoriteFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFavoriteFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFavoriteFolderResponse")]
        System.Threading.Tasks.Task<CalraTec.AddFavoriteFolderResponse> AddFavoriteFolderAsync(CalraTec.AddFavoriteFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFavoriteFolderByWorplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFavoriteFolderByWorplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddFavoriteFolderByWorplaceResponse AddFavoriteFolderByWorplace(CalraTec.AddFavoriteFolderByWorplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFavoriteFolderByWorplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddFavoriteFolderByWorplaceResponse")]
        System.Threading.Tasks.Task<CalraTec.AddFavoriteFolderByWorplaceResponse> AddFavoriteFolderByWorplaceAsync(CalraTec.AddFavoriteFolderByWorplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFavoriteFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFavoriteFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SaveFavoriteFolderResponse SaveFavoriteFolder(CalraTec.SaveFavoriteFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFavoriteFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveFavoriteFolderResponse")]
        System.Threading.Tasks.Task<CalraTec.SaveFavoriteFolderResponse> SaveFavoriteFolderAsync(CalraTec.SaveFavoriteFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveFavoriteFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveFavoriteFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.MoveFavoriteFolderResponse MoveFavoriteFolder(CalraTec.MoveFavoriteFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveFavoriteFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveFavoriteFolderResponse")]
        System.Threading.Tasks.Task<CalraTec.MoveFavoriteFolderResponse> MoveFavoriteFolderAsync(CalraTec.MoveFavoriteFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveFavoriteFolderByWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveFavoriteFolderByWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.MoveFavoriteFolderByWorkplaceResponse MoveFavoriteFolderByWorkplace(CalraTec.MoveFavoriteFolderByWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveFavoriteFolderByWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/MoveFavoriteFolderByWorkplaceResponse")]
        System.Threading.Tasks.Task<CalraTec.MoveFavoriteFolderByWorkplaceResponse> MoveFavoriteFolderByWorkplaceAsync(CalraTec.MoveFavoriteFolderByWorkplaceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFavoriteFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFavoriteFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveFavoriteFolder(string userId, string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFavoriteFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFavoriteFolderResponse")]
        System.Threading.Tasks.Task RemoveFavoriteFolderAsync(string userId, string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFavoriteFolderByWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFavoriteFolderByWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveFavoriteFolderByWorkplace(string workplaceId, string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFavoriteFolderByWorkplace", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveFavoriteFolderByWorkplaceResponse")]
        System.Threading.Tasks.Task RemoveFavoriteFolderByWorkplaceAsync(string workplaceId, string id);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupFromFavoriteFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupFromFavoriteFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RemoveEmployeeGroupFromFavoriteFolder(string employeeGroupID, string favoriteFolderID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupFromFavoriteFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/RemoveEmployeeGroupFromFavoriteFolderResponse")]
        System.Threading.Tasks.Task RemoveEmployeeGroupFromFavoriteFolderAsync(string employeeGroupID, string favoriteFolderID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployeeGroupToFavoriteFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployeeGroupToFavoriteFolderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetEmployeeGroupToFavoriteFolderResponse SetEmployeeGroupToFavoriteFolder(CalraTec.SetEmployeeGroupToFavoriteFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployeeGroupToFavoriteFolder", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployeeGroupToFavoriteFolderResponse")]
        System.Threading.Tasks.Task<CalraTec.SetEmployeeGroupToFavoriteFolderResponse> SetEmployeeGroupToFavoriteFolderAsync(CalraTec.SetEmployeeGroupToFavoriteFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SaveAlcoGroupResponse")]
        System.Threading.Tasks.Task<SaveAlcoGroupResponse> SaveAlcoGroupAsync(SaveAlcoGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployees2AlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployees2AlcoGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetEmployees2AlcoGroupResponse SetEmployees2AlcoGroup(CalraTec.SetEmployees2AlcoGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployees2AlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetEmployees2AlcoGroupResponse")]
        System.Threading.Tasks.Task<CalraTec.SetEmployees2AlcoGroupResponse> SetEmployees2AlcoGroupAsync(CalraTec.SetEmployees2AlcoGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeePositionsToAlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeePositionsToAlcoGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        AddEmployeePositionsToAlcoGroupResponse AddEmployeePositionsToAlcoGroup(AddEmployeePositionsToAlcoGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeePositionsToAlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeePositionsToAlcoGroupResponse")]
        System.Threading.Tasks.Task<AddEmployeePositionsToAlcoGroupResponse> AddEmployeePositionsToAlcoGroupAsync(AddEmployeePositionsToAlcoGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetPositionCodesToAlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetPositionCodesToAlcoGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetPositionCodesToAlcoGroupResponse SetPositionCodesToAlcoGroup(CalraTec.SetPositionCodesToAlcoGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetPositionCodesToAlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetPositionCodesToAlcoGroupResponse")]
        System.Threading.Tasks.Task<CalraTec.SetPositionCodesToAlcoGroupResponse> SetPositionCodesToAlcoGroupAsync(CalraTec.SetPositionCodesToAlcoGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetBiometricPermissions", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetBiometricPermissionsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.SetBiometricPermissionsResponse SetBiometricPermissions(CalraTec.SetBiometricPermissionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetBiometricPermissions", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/SetBiometricPermissionsResponse")]
        System.Threading.Tasks.Task<CalraTec.SetBiometricPermissionsResponse> SetBiometricPermissionsAsync(CalraTec.SetBiometricPermissionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToAlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToAlcoGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CalraTec.AddEmployeeGroupsToAlcoGroupResponse AddEmployeeGroupsToAlcoGroup(CalraTec.AddEmployeeGroupsToAlcoGroupRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToAlcoGroup", ReplyAction="http://www.rusguardsecurity.ru/ILNetworkConfigurationService/AddEmployeeGroupsToAlcoGroupResponse")]
        System.Threading.Tasks.Task<CalraTec.AddEmployeeGroupsToAlcoGroupResponse> AddEmployeeGroupsToAlcoGroupAsync(CalraTec.AddEmployeeGroupsToAlcoGroupRequest request);
    }
}
