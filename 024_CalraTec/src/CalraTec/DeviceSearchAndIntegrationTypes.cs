/*
 * Defines XML-serializable data holders for device search and integration results: converter
 * addresses, controller and converter search results, controller configuration and
 * address-assignment outcomes, intercom search results, and server and channel listings. Each
 * class is a set of private fields behind plain get/set properties with no logic, and
 * XmlSerializer attributes fix the XML namespace, element order, nil handling and array item
 * naming of each member. Result classes nest the smaller ones; for example, a controller search
 * result holds arrays of device info, and each carries a name, an error text and a network
 * configuration. Optional value-type members come paired with an XmlIgnore flag named after them
 * plus Specified, and that flag decides whether the element is written.
 */
namespace CalraTec
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Identifies a converter reached over the network by one address value; IPAddress here
    /// resolves to the holder class declared in this namespace, not to System.Net.IPAddress, since
    /// System.Net is not imported.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDriversViaUsbConverter")]
    public class LanCanConverterAddress
    {
        private IPAddress ipAddressField;

        /// <summary>
        /// IsNullable makes a null address come out as an element marked xsi:nil instead of being
        /// left out, so the element is present in output either way.
        /// </summary>
        [XmlElement(IsNullable=true, Order=0)]
        public IPAddress IpAddress
        {
            get { return this.ipAddressField; }
            set { this.ipAddressField = value; }
        }
    }

    /// <summary>
    /// Plain carrier for five address values as they appear in the XML; nothing here parses,
    /// formats, validates or derives one value from another, so callers must set family, address,
    /// numbers and scope id consistently themselves. Code that also imports System.Net must qualify
    /// which IPAddress it means.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/System.Net")]
    public class IPAddress
    {
        /// <summary>
        /// Stored exactly as set; no packing, range check or conversion happens on assignment.
        /// </summary>
        private long m_AddressField;

        private AddressFamily m_FamilyField;

        /// <summary>
        /// Only a transported value: it is never computed here, and it plays no part in comparing
        /// instances, because the class does not override Equals and so compares by reference.
        /// </summary>
        private int m_HashCodeField;

        private ushort[] m_NumbersField;

        private long m_ScopeIdField;

        /// <summary>
        /// Order values 0 to 4 fix the element sequence inside this type; XmlSerializer requires
        /// every serialized member or none to carry Order, so a member added without it makes
        /// building the serializer throw.
        /// </summary>
        [XmlElement(Order=0)]
        public long m_Address
        {
            get { return this.m_AddressField; }
            set { this.m_AddressField = value; }
        }

        [XmlElement(Order=1)]
        public AddressFamily m_Family
        {
            get { return this.m_FamilyField; }
            set { this.m_FamilyField = value; }
        }

        [XmlElement(Order=2)]
        public int m_HashCode
        {
            get { return this.m_HashCodeField; }
            set { this.m_HashCodeField = value; }
        }

        /// <summary>
        /// A null array is written as a nil wrapper, an empty array as an empty wrapper, and the
        /// two read back differently; items are qualified with the serialization arrays namespace,
        /// not this type's namespace.
        /// </summary>
        [XmlArray(IsNullable=true, Order=3), XmlArrayItem(IsNullable=false, Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public ushort[] m_Numbers
        {
            get { return this.m_NumbersField; }
            set { this.m_NumbersField = value; }
        }

        [XmlElement(Order=4)]
        public long m_ScopeId
        {
            get { return this.m_ScopeIdField; }
            set { this.m_ScopeIdField = value; }
        }
    }

    /// <summary>
    /// Identifies a converter on a USB link by channel number, serial number and vendor text, with
    /// no check that any of them is set.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDriversViaUsbConverter")]
    public class UsbCanConverterAddress
    {
        /// <summary>
        /// Channel is an int, so its default 0 is also a valid-looking channel; only
        /// ChannelSpecified tells a real 0 from an unset value.
        /// </summary>
        private int channelField;

        private bool channelFieldSpecified;

        private string serialNumberField;

        private string vendorField;

        [XmlElement(Order=0)]
        public int Channel
        {
            get { return this.channelField; }
            set { this.channelField = value; }
        }

        /// <summary>
        /// XmlSerializer writes Channel only when this flag is true and sets it to true when it
        /// reads a Channel element; setting Channel to 2 alone leaves the flag false and nothing is
        /// sent, so set both together.
        /// </summary>
        [XmlIgnore]
        public bool ChannelSpecified
        {
            get { return this.channelFieldSpecified; }
            set { this.channelFieldSpecified = value; }
        }

        /// <summary>
        /// SerialNumber and Vendor are nillable, so a null value still writes its element, marked
        /// nil, in the fixed order after Channel.
        /// </summary>
        [XmlElement(IsNullable=true, Order=1)]
        public string SerialNumber
        {
            get { return this.serialNumberField; }
            set { this.serialNumberField = value; }
        }

        [XmlElement(IsNullable=true, Order=2)]
        public string Vendor
        {
            get { return this.vendorField; }
            set { this.vendorField = value; }
        }
    }

    /// <summary>
    /// Full description of a driver resource: identity, owning server, parent link, type and name,
    /// active and unknown-id flags, a state value and two lists of name and value entries. It is
    /// the item type reused by the configuration result and both collection results, so a change to
    /// its members changes each of those messages.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
    public class LDriverFullInfo
    {
        private string deviceServerIdField;

        private string driverTypeField;

        private string[] filterTagIdsField;

        private string idField;

        private bool isActiveField;

        private bool isActiveFieldSpecified;

        private bool isUnknownIDField;

        private bool isUnknownIDFieldSpecified;

        private string nameField;

        private string parentIdField;

        private string parentPropertyNameField;

        private LResourcePropertyValue[] propertiesField;

        private DeviceStateEnum stateField;

        private bool stateFieldSpecified;

        private LResourcePropertyValue[] statesField;

        /// <summary>
        /// DeviceServerId and Id lack IsNullable, so a null value drops the element entirely
        /// instead of writing nil; both are plain strings with no format check.
        /// </summary>
        [XmlElement(Order=0)]
        public string DeviceServerId
        {
            get { return this.deviceServerIdField; }
            set { this.deviceServerIdField = value; }
        }

        [XmlElement(IsNullable=true, Order=1)]
        public string DriverType
        {
            get { return this.driverTypeField; }
            set { this.driverTypeField = value; }
        }

        /// <summary>
        /// Each tag id is written as an item element named guid in the serialization arrays
        /// namespace, yet the property type is string, so no GUID format is checked on either read
        /// or write.
        /// </summary>
        [XmlArray(IsNullable=true, Order=2), XmlArrayItem("guid", IsNullable=false, Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] FilterTagIds
        {
            get { return this.filterTagIdsField; }
            set { this.filterTagIdsField = value; }
        }

        [XmlElement(Order=3)]
        public string Id
        {
            get { return this.idField; }
            set { this.idField = value; }
        }

        /// <summary>
        /// Since IsActive defaults to false, a reader can tell an explicit false from a missing
        /// element only through IsActiveSpecified.
        /// </summary>
        [XmlElement(Order=4)]
        public bool IsActive
        {
            get { return this.isActiveField; }
            set { this.isActiveField = value; }
        }

        [XmlIgnore]
        public bool IsActiveSpecified
        {
            get { return this.isActiveFieldSpecified; }
            set { this.isActiveFieldSpecified = value; }
        }

        /// <summary>
        /// Same pairing as IsActive: IsUnknownID is written only when IsUnknownIDSpecified is true,
        /// and reading the element sets that flag.
        /// </summary>
        [XmlElement(Order=5)]
        public bool IsUnknownID
        {
            get { return this.isUnknownIDField; }
            set { this.isUnknownIDField = value; }
        }

        [XmlIgnore]
        public bool IsUnknownIDSpecified
        {
            get { return this.isUnknownIDFieldSpecified; }
            set { this.isUnknownIDFieldSpecified = value; }
        }

        [XmlElement(IsNullable=true, Order=6)]
        public string Name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        /// <summary>
        /// ParentId and ParentPropertyName are independent strings; nothing here requires one to be
        /// set when the other is.
        /// </summary>
        [XmlElement(IsNullable=true, Order=7)]
        public string ParentId
        {
            get { return this.parentIdField; }
            set { this.parentIdField = value; }
        }

        [XmlElement(IsNullable=true, Order=8)]
        public string ParentPropertyName
        {
            get { return this.parentPropertyNameField; }
            set { this.parentPropertyNameField = value; }
        }

        /// <summary>
        /// Properties and States share the element type but are separate arrays; a null array is
        /// written as nil, an empty one as an empty wrapper.
        /// </summary>
        [XmlArray(IsNullable=true, Order=9)]
        public LResourcePropertyValue[] Properties
        {
            get { return this.propertiesField; }
            set { this.propertiesField = value; }
        }

        /// <summary>
        /// State is written only when StateSpecified is true; without that flag a reader could not
        /// tell the enum's default value from an omitted element.
        /// </summary>
        [XmlElement(Order=10)]
        public DeviceStateEnum State
        {
            get { return this.stateField; }
            set { this.stateField = value; }
        }

        [XmlIgnore]
        public bool StateSpecified
        {
            get { return this.stateFieldSpecified; }
            set { this.stateFieldSpecified = value; }
        }

        [XmlArray(IsNullable=true, Order=11)]
        public LResourcePropertyValue[] States
        {
            get { return this.statesField; }
            set { this.statesField = value; }
        }
    }

    /// <summary>
    /// One named value with the time it was last updated; Value is text, so any typed meaning is
    /// given to it by whoever reads it.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
    public class LResourcePropertyValue
    {
        private DateTime lastUpdatedField;

        private bool lastUpdatedFieldSpecified;

        private string propertyNameField;

        private string valueField;

        /// <summary>
        /// If LastUpdatedSpecified stays false, LastUpdated is not written and holds
        /// DateTime.MinValue, so a reader should check the flag before trusting the time.
        /// </summary>
        [XmlElement(Order=0)]
        public DateTime LastUpdated
        {
            get { return this.lastUpdatedField; }
            set { this.lastUpdatedField = value; }
        }

        [XmlIgnore]
        public bool LastUpdatedSpecified
        {
            get { return this.lastUpdatedFieldSpecified; }
            set { this.lastUpdatedFieldSpecified = value; }
        }

        /// <summary>
        /// PropertyName and Value are nillable, so each entry always writes both elements, with nil
        /// marking a missing one.
        /// </summary>
        [XmlElement(IsNullable=true, Order=1)]
        public string PropertyName
        {
            get { return this.propertyNameField; }
            set { this.propertyNameField = value; }
        }

        [XmlElement(IsNullable=true, Order=2)]
        public string Value
        {
            get { return this.valueField; }
            set { this.valueField = value; }
        }
    }

    /// <summary>
    /// Pairs one device's network configuration with the driver entries read for it. The XML type
    /// name is set by TypeName as the dotted GetControllerConfigurationsResult.Config, so renaming
    /// this class leaves the wire name alone, but changing TypeName does not.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDriversViaUsbConverter", TypeName="GetControllerConfigurationsResult.Config")]
    public class GetControllerConfigurationsResultConfig
    {
        private LDriverFullInfo[] configurationField;

        private CanDeviceNetConfig netConfigField;

        /// <summary>
        /// Items carry the entity namespace instead of this type's namespace, matching the
        /// namespace that LDriverFullInfo declares for itself.
        /// </summary>
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
        public LDriverFullInfo[] Configuration
        {
            get { return this.configurationField; }
            set { this.configurationField = value; }
        }

        /// <summary>
        /// NetConfig is nillable, so a configuration entry can arrive with driver entries but no
        /// network configuration.
        /// </summary>
        [XmlElement(IsNullable=true, Order=1)]
        public CanDeviceNetConfig NetConfig
        {
            get { return this.netConfigField; }
            set { this.netConfigField = value; }
        }
    }

    /// <summary>
    /// Splits a configuration request's outcome into configurations that were read and devices that
    /// failed; either array may be nil independently, so check each for null before iterating.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDriversViaUsbConverter")]
    public class GetControllerConfigurationsResult
    {
        private GetControllerConfigurationsResultConfig[] configurationsField;

        private GetControllerConfigurationsResultFailedConfig[] failedDevicesField;

        [XmlArray(IsNullable=true, Order=0)]
        public GetControllerConfigurationsResultConfig[] Configurations
        {
            get { return this.configurationsField; }
            set { this.configurationsField = value; }
        }

        [XmlArray(IsNullable=true, Order=1)]
        public GetControllerConfigurationsResultFailedConfig[] FailedDevices
        {
            get { return this.failedDevicesField; }
            set { this.failedDevicesField = value; }
        }
    }

    /// <summary>
    /// Holds gateway, address and mask as three separate address holders; nothing here checks that
    /// the address and the gateway lie in the same masked network.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver")]
    public class NetConfiguration
    {
        private IPAddress gatewayField;

        private IPAddress iPAddressField;

        private IPAddress maskField;

        [XmlElement(IsNullable=true, Order=0)]
        public IPAddress Gateway
        {
            get { return this.gatewayField; }
            set { this.gatewayField = value; }
        }

        /// <summary>
        /// This element is named IPAddress after the property, while LanCanConverterAddress and
        /// BasIpIntercomInfo use IpAddress; XML names are case-sensitive, so these are different
        /// elements.
        /// </summary>
        [XmlElement(IsNullable=true, Order=1)]
        public IPAddress IPAddress
        {
            get { return this.iPAddressField; }
            set { this.iPAddressField = value; }
        }

        [XmlElement(IsNullable=true, Order=2)]
        public IPAddress Mask
        {
            get { return this.maskField; }
            set { this.maskField = value; }
        }
    }

    /// <summary>
    /// Records one device whose address assignment failed as an error text plus its network
    /// configuration. The dotted XML type name comes from TypeName, so the class name itself does
    /// not appear on the wire.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDriversViaUsbConverter", TypeName="SetDevicesAddressBySidResult.FailedAddress")]
    public class SetDevicesAddressBySidResultFailedAddress
    {
        private string errorField;

        private CanDeviceNetConfig netConfigField;

        [XmlElement(IsNullable=true, Order=0)]
        public string Error
        {
            get { return this.errorField; }
            set { this.errorField = value; }
        }

        [XmlElement(IsNullable=true, Order=1)]
        public CanDeviceNetConfig NetConfig
        {
            get { return this.netConfigField; }
            set { this.netConfigField = value; }
        }
    }

    /// <summary>
    /// Holds failures only; its one array is nil or empty when no device is reported as failed, and
    /// a caller must treat both cases alike.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDriversViaUsbConverter")]
    public class SetDevicesAddressBySidResult
    {
        private SetDevicesAddressBySidResultFailedAddress[] failedDevicesField;

        [XmlArray(IsNullable=true, Order=0)]
        public SetDevicesAddressBySidResultFailedAddress[] FailedDevices
        {
            get { return this.failedDevicesField; }
            set { this.failedDevicesField = value; }
        }
    }

    /// <summary>
    /// Describes one controller by name, network configuration and error text; the same type fills
    /// both the found and the failed lists of FindControllersResult, so which list holds an entry
    /// matters when it is read.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDriversViaUsbConverter")]
    public class CanDeviceInfo
    {
        private string errorField;

        private string nameField;

        private CanDeviceNetConfig netConfigField;

        [XmlElement(IsNullable=true, Order=0)]
        public string Error
        {
            get { return this.errorField; }
            set { this.errorField = value; }
        }

        [XmlElement(IsNullable=true, Order=1)]
        public string Name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        [XmlElement(IsNullable=true, Order=2)]
        public CanDeviceNetConfig NetConfig
        {
            get { return this.netConfigField; }
            set { this.netConfigField = value; }
        }
    }

    /// <summary>
    /// Reports a controller search as three independent arrays, for controllers found, controllers
    /// that failed and converters that failed; any of them may be nil.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDriversViaUsbConverter")]
    public class FindControllersResult
    {
        private CanDeviceInfo[] controllersField;

        private CanDeviceInfo[] failedControllersField;

        private FindControllersResultFailedConverterInfo[] failedConvertersField;

        /// <summary>
        /// The arrays are written in the fixed order found, failed controllers, failed converters,
        /// as set by Order 0 to 2.
        /// </summary>
        [XmlArray(IsNullable=true, Order=0)]
        public CanDeviceInfo[] Controllers
        {
            get { return this.controllersField; }
            set { this.controllersField = value; }
        }

        [XmlArray(IsNullable=true, Order=1)]
        public CanDeviceInfo[] FailedControllers
        {
            get { return this.failedControllersField; }
            set { this.failedControllersField = value; }
        }

        [XmlArray(IsNullable=true, Order=2)]
        public FindControllersResultFailedConverterInfo[] FailedConverters
        {
            get { return this.failedConvertersField; }
            set { this.failedConvertersField = value; }
        }
    }

    /// <summary>
    /// Pairs the address of a converter that failed with its error text; the dotted XML type name
    /// comes from TypeName, as with the other nested result types.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDriversViaUsbConverter", TypeName="FindControllersResult.FailedConverterInfo")]
    public class FindControllersResultFailedConverterInfo
    {
        private CanConverterAddress converterAddressField;

        private string errorField;

        [XmlElement(IsNullable=true, Order=0)]
        public CanConverterAddress ConverterAddress
        {
            get { return this.converterAddressField; }
            set { this.converterAddressField = value; }
        }

        [XmlElement(IsNullable=true, Order=1)]
        public string Error
        {
            get { return this.errorField; }
            set { this.errorField = value; }
        }
    }

    /// <summary>
    /// Describes a network converter: its address, controller MAC and port, encryption flag,
    /// firmware version as two bytes, gateway, hardware type text and mask. Five value members
    /// carry Specified flags (ControllerMac, ControllerPort, Encryption, FirmwareMajorVersion,
    /// FirmwareMinorVersion), and each is written only when its flag is true.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDriversViaUsbConverter")]
    public class LanCanConverter
    {
        private CanConverterAddress addressField;

        /// <summary>
        /// Held in an unsigned 64-bit integer, wide enough for a 48-bit MAC; no byte order or range
        /// is enforced.
        /// </summary>
        private ulong controllerMacField;

        private bool controllerMacFieldSpecified;

        /// <summary>
        /// Unsigned 16-bit, so ports 0 through 65535 fit and negative values cannot be stored.
        /// </summary>
        private ushort controllerPortField;

        private bool controllerPortFieldSpecified;

        private bool encryptionField;

        private bool encryptionFieldSpecified;

        /// <summary>
        /// Major and minor are separate bytes of 0 to 255 each; major 3 and minor 12 travel as two
        /// elements, and any joined form such as 3.12 is left to the caller.
        /// </summary>
        private byte firmwareMajorVersionField;

        private bool firmwareMajorVersionFieldSpecified;

        private byte firmwareMinorVersionField;

        private bool firmwareMinorVersionFieldSpecified;

        private IPAddress gatewayField;

        private string hardwareTypeField;

        private IPAddress maskField;

        [XmlElement(IsNullable=true, Order=0)]
        public CanConverterAddress Address
        {
            get { return this.addressField; }
            set { this.addressField = value; }
        }

        [XmlElement(Order=1)]
        public ulong ControllerMac
        {
            get { return this.controllerMacField; }
            set { this.controllerMacField = value; }
        }

        [XmlIgnore]
        public bool ControllerMacSpecified
        {
            get { return this.controllerMacFieldSpecified; }
            set { this.controllerMacFieldSpecified = value; }
        }

        [XmlElement(Order=2)]
        public ushort ControllerPort
        {
            get { return this.controllerPortField; }
            set { this.controllerPortField = value; }
        }

        [XmlIgnore]
        public bool ControllerPortSpecified
        {
            get { return this.controllerPortFieldSpecified; }
            set { this.controllerPortFieldSpecified = value; }
        }

        [XmlElement(Order=3)]
        public bool Encryption
        {
            get { return this.encryptionField; }
            set { this.encryptionField = value; }
        }

        [XmlIgnore]
        public bool EncryptionSpecified
        {
            get { return this.encryptionFieldSpecified; }
            set { this.encryptionFieldSpecified = value; }
        }

        [XmlElement(Order=4)]
        public byte FirmwareMajorVersion
        {
            get { return this.firmwareMajorVersionField; }
            set { this.firmwareMajorVersionField = value; }
        }

        [XmlIgnore]
        public bool FirmwareMajorVersionSpecified
        {
            get { return this.firmwareMajorVersionFieldSpecified; }
            set { this.firmwareMajorVersionFieldSpecified = value; }
        }

        [XmlElement(Order=5)]
        public byte FirmwareMinorVersion
        {
            get { return this.firmwareMinorVersionField; }
            set { this.firmwareMinorVersionField = value; }
        }

        [XmlIgnore]
        public bool FirmwareMinorVersionSpecified
        {
            get { return this.firmwareMinorVersionFieldSpecified; }
            set { this.firmwareMinorVersionFieldSpecified = value; }
        }

        [XmlElement(IsNullable=true, Order=6)]
        public IPAddress Gateway
        {
            get { return this.gatewayField; }
            set { this.gatewayField = value; }
        }

        /// <summary>
        /// HardwareType is free text, nillable, and sits between Gateway and Mask in the element
        /// order.
        /// </summary>
        [XmlElement(IsNullable=true, Order=7)]
        public string HardwareType
        {
            get { return this.hardwareTypeField; }
            set { this.hardwareTypeField = value; }
        }

        [XmlElement(IsNullable=true, Order=8)]
        public IPAddress Mask
        {
            get { return this.maskField; }
            set { this.maskField = value; }
        }
    }

    /// <summary>
    /// Lists the converters that were found and, separately, the names in MissingDrivers; either
    /// array may be nil.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDriversViaUsbConverter")]
    public class FindConvertersResult
    {
        private CanConverterAddress[] convertersField;

        private string[] missingDriversField;

        [XmlArray(IsNullable=true, Order=0)]
        public CanConverterAddress[] Converters
        {
            get { return this.convertersField; }
            set { this.convertersField = value; }
        }

        /// <summary>
        /// Each string is written as an item in the serialization arrays namespace, matching how
        /// the other string arrays in this set are qualified.
        /// </summary>
        [XmlArray(IsNullable=true, Order=1)]
        [XmlArrayItem(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] MissingDrivers
        {
            get { return this.missingDriversField; }
            set { this.missingDriversField = value; }
        }
    }

    /// <summary>
    /// Describes one found intercom by its address and a version value that is written only when
    /// BasIpVersionSpecified is true.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.BasIp")]
    public class BasIpIntercomInfo
    {
        private BasIPVersion basIpVersionField;

        private bool basIpVersionFieldSpecified;

        private IPAddress ipAddressField;

        [XmlElement(Order=0)]
        public BasIPVersion BasIpVersion
        {
            get { return this.basIpVersionField; }
            set { this.basIpVersionField = value; }
        }

        [XmlIgnore]
        public bool BasIpVersionSpecified
        {
            get { return this.basIpVersionFieldSpecified; }
            set { this.basIpVersionFieldSpecified = value; }
        }

        [XmlElement(IsNullable=true, Order=1)]
        public IPAddress IpAddress
        {
            get { return this.ipAddressField; }
            set { this.ipAddressField = value; }
        }
    }

    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.BasIp")]
    public class FindBasIpIntercomResult
    {
        private BasIpIntercomInfo[] foudIntercomsField;

        /// <summary>
        /// The array element name is taken from this property name exactly as spelled, so renaming
        /// the property changes the element and stops existing messages from being read into it.
        /// </summary>
        [XmlArray(IsNullable=true, Order=0)]
        public BasIpIntercomInfo[] FoudIntercoms
        {
            get { return this.foudIntercomsField; }
            set { this.foudIntercomsField = value; }
        }
    }

    /// <summary>
    /// Same element shape as BranorelCameraCollectionResult; the two are kept apart only by their
    /// XML type names.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.Branorel")]
    public class BranorelRemoteServerCollectionResult
    {
        private LDriverFullInfo[] driverFullInfoField;

        /// <summary>
        /// Items are qualified with the entity namespace, so each entry reads as a full
        /// LDriverFullInfo with all its nested lists.
        /// </summary>
        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
        public LDriverFullInfo[] DriverFullInfo
        {
            get { return this.driverFullInfoField; }
            set { this.driverFullInfoField = value; }
        }
    }

    /// <summary>
    /// Because only the XML type name sets it apart from the remote server collection, a message
    /// typed as one is not read as the other, even though the members match.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.Branorel")]
    public class BranorelCameraCollectionResult
    {
        private LDriverFullInfo[] driverFullInfoField;

        [XmlArray(IsNullable=true, Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
        public LDriverFullInfo[] DriverFullInfo
        {
            get { return this.driverFullInfoField; }
            set { this.driverFullInfoField = value; }
        }
    }

    /// <summary>
    /// One channel as a display name and an identifier, both strings that may be nil.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.Trassir")]
    public class TrassirChannelInfo
    {
        private string nameField;

        private string trassirIDField;

        [XmlElement(IsNullable=true, Order=0)]
        public string Name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        [XmlElement(IsNullable=true, Order=1)]
        public string TrassirID
        {
            get { return this.trassirIDField; }
            set { this.trassirIDField = value; }
        }
    }

    /// <summary>
    /// A server with its name, identifier and nested channel list; Order 0 puts the Channels array
    /// before Name and TrassirID in the XML.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.Trassir")]
    public class TrassirServerInfo
    {
        private TrassirChannelInfo[] channelsField;

        private string nameField;

        private string trassirIDField;

        [XmlArray(IsNullable=true, Order=0)]
        public TrassirChannelInfo[] Channels
        {
            get { return this.channelsField; }
            set { this.channelsField = value; }
        }

        [XmlElement(IsNullable=true, Order=1)]
        public string Name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        [XmlElement(IsNullable=true, Order=2)]
        public string TrassirID
        {
            get { return this.trassirIDField; }
            set { this.trassirIDField = value; }
        }
    }

    /// <summary>
    /// Top of the integration listing: an array of servers, each holding its channels, so visiting
    /// every channel takes two nested loops, each needing a null check on its array.
    /// </summary>
    [Serializable, GeneratedCode("svcutil", "4.8.3928.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.Trassir")]
    public class TrassirIntegrationResult
    {
        private TrassirServerInfo[] serversField;

        [XmlArray(IsNullable=true, Order=0)]
        public TrassirServerInfo[] Servers
        {
            get { return this.serversField; }
            set { this.serversField = value; }
        }
    }

}
