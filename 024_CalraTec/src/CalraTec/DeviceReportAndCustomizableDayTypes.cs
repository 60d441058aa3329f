using System;

namespace CalraTec
{

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.Panas" +
    "onic")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PanasonicCameraCollectionResult : object
{
    private LDriverFullInfo[] DriverFullInfoField;

    [global::System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Ent" +
        "ity")]
    [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
    public LDriverFullInfo[] DriverFullInfo
    {
        get { return this.DriverFullInfoField; }
        set { this.DriverFullInfoField = value; }
    }
}
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Ent" +
    "ity.Report.Incidents")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class IncidentStatisticData
{
    private BranchInfo[] BranchesField;

    private System.DateTime DateBeginField;

    private bool DateBeginFieldSpecified;

    private System.DateTime DateEndField;

    private bool DateEndFieldSpecified;

    private string[] ImportantIncidentTypeIdsField;

    private string IncidentReportNameField;

    private string IncidentsDescriptionField;

    private bool IsShowEmptyBrunchesField;

    private bool IsShowEmptyBrunchesFieldSpecified;

    private string OrganizaionField;

    private string[] OtherIncidentTypeIdsField;

    private string OtherIncidentsField;

    private string PlaceField;

    [global::System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Ent" +
        "ity.Branch")]
    [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
    public BranchInfo[] Branches
    {
        get { return this.BranchesField; }
        set { this.BranchesField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public System.DateTime DateBegin
    {
        get { return this.DateBeginField; }
        set { this.DateBeginField = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DateBeginSpecified
    {
        get { return this.DateBeginFieldSpecified; }
        set { this.DateBeginFieldSpecified = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public System.DateTime DateEnd
    {
        get { return this.DateEndField; }
        set { this.DateEndField = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DateEndSpecified
    {
        get { return this.DateEndFieldSpecified; }
        set { this.DateEndFieldSpecified = value; }
    }

    [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
    [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=3)]
    public string[] ImportantIncidentTypeIds
    {
        get { return this.ImportantIncidentTypeIdsField; }
        set { this.ImportantIncidentTypeIdsField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
    public string IncidentReportName
    {
        get { return this.IncidentReportNameField; }
        set { this.IncidentReportNameField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
    public string IncidentsDescription
    {
        get { return this.IncidentsDescriptionField; }
        set { this.IncidentsDescriptionField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
    public bool IsShowEmptyBrunches
    {
        get { return this.IsShowEmptyBrunchesField; }
        set { this.IsShowEmptyBrunchesField = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsShowEmptyBrunchesSpecified
    {
        get { return this.IsShowEmptyBrunchesFieldSpecified; }
        set { this.IsShowEmptyBrunchesFieldSpecified = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
    public string Organizaion
    {
        get { return this.OrganizaionField; }
        set { this.OrganizaionField = value; }
    }

    [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
    [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=8)]
    public string[] OtherIncidentTypeIds
    {
        get { return this.OtherIncidentTypeIdsField; }
        set { this.OtherIncidentTypeIdsField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
    public string OtherIncidents
    {
        get { return this.OtherIncidentsField; }
        set { this.OtherIncidentsField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
    public string Place
    {
        get { return this.PlaceField; }
        set { this.PlaceField = value; }
    }
}
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Ent" +
    "ity.Branch")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class BranchInfo
{
    private string CommentField;

    private string IDField;

    private string NameField;

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
    public string Comment
    {
        get { return this.CommentField; }
        set { this.CommentField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string ID
    {
        get { return this.IDField; }
        set { this.IDField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
    public string Name
    {
        get { return this.NameField; }
        set { this.NameField = value; }
    }
}
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Ent" +
    "ity")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class ReportingServicesData
{
    private string LoginField;

    private string PasswordField;

    private string UrlField;

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
    public string Login
    {
        get { return this.LoginField; }
        set { this.LoginField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
    public string Password
    {
        get { return this.PasswordField; }
        set { this.PasswordField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
    public string Url
    {
        get { return this.UrlField; }
        set { this.UrlField = value; }
    }
}
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.Net.Services.Enti" +
    "ties")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PropertyValue
{
    private System.Nullable<bool> IsDirtyField;

    private bool IsDirtyFieldSpecified;

    private string NameField;

    private string ValueField;

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
    public System.Nullable<bool> IsDirty
    {
        get { return this.IsDirtyField; }
        set { this.IsDirtyField = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IsDirtySpecified
    {
        get { return this.IsDirtyFieldSpecified; }
        set { this.IsDirtyFieldSpecified = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
    public string Name
    {
        get { return this.NameField; }
        set { this.NameField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
    public string Value
    {
        get { return this.ValueField; }
        set { this.ValueField = value; }
    }
}
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.Net.Services.Enti" +
    "ties")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class DeviceDriverInfo
{
    private DeviceDriverInfo[] ArrayChildsField;

    private PropertyValue[] ArrayPropertiesField;

    private AccessPoint2CameraChain[] CamerasField;

    private System.Nullable<long> ChangeVersionField;

    private bool ChangeVersionFieldSpecified;

    private string DeviceServerIdField;

    private PropertyValue[] DirtyArrayPropertiesField;

    private string DriverTypeField;

    private string[] FilterTagIdsField;

    private string IDField;

    private string NameField;

    private string ParentPropertyNameField;

    private StateType StateField;

    private bool StateFieldSpecified;

    private string[] TagIdsField;

    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
    public DeviceDriverInfo[] ArrayChilds
    {
        get { return this.ArrayChildsField; }
        set { this.ArrayChildsField = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=1)]
    public PropertyValue[] ArrayProperties
    {
        get { return this.ArrayPropertiesField; }
        set { this.ArrayPropertiesField = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=2)]
    [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.En" +
        "tity")]
    public AccessPoint2CameraChain[] Cameras
    {
        get { return this.CamerasField; }
        set { this.CamerasField = value; }
    }

    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
    public System.Nullable<long> ChangeVersion
    {
        get { return this.ChangeVersionField; }
        set { this.ChangeVersionField = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ChangeVersionSpecified
    {
        get { return this.ChangeVersionFieldSpecified; }
        set { this.ChangeVersionFieldSpecified = value; }
    }

    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
    public string DeviceServerId
    {
        get { return this.DeviceServerIdField; }
        set { this.DeviceServerIdField = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=5)]
    public PropertyValue[] DirtyArrayProperties
    {
        get { return this.DirtyArrayPropertiesField; }
        set { this.DirtyArrayPropertiesField = value; }
    }

    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
    public string DriverType
    {
        get { return this.DriverTypeField; }
        set { this.DriverTypeField = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=7)]
    [System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
    public string[] FilterTagIds
    {
        get { return this.FilterTagIdsField; }
        set { this.FilterTagIdsField = value; }
    }

    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
    public string ID
    {
        get { return this.IDField; }
        set { this.IDField = value; }
    }

    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
    public string Name
    {
        get { return this.NameField; }
        set { this.NameField = value; }
    }

    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
    public string ParentPropertyName
    {
        get { return this.ParentPropertyNameField; }
        set { this.ParentPropertyNameField = value; }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order=11)]
    public StateType State
    {
        get { return this.StateField; }
        set { this.StateField = value; }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool StateSpecified
    {
        get { return this.StateFieldSpecified; }
        set { this.StateFieldSpecified = value; }
    }

    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=12)]
    [System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
    public string[] TagIds
    {
        get { return this.TagIdsField; }
        set { this.TagIdsField = value; }
    }
}
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Ent" +
    "ity")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class AccessPoint2CameraChain : AccessPoint2CameraSaveData
{
    private string IdField;

    [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string Id
    {
        get { return this.IdField; }
        set { this.IdField = value; }
    }
}
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Ent" +
    "ity")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(AccessPoint2CameraChain))]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class AccessPoint2CameraSaveData
{
    private string AccessPointIDField;

    private string CameraIDField;

    private EntryType DirectionField;

    private bool DirectionFieldSpecified;

    [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string AccessPointID
    {
        get { return this.AccessPointIDField; }
        set { this.AccessPointIDField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string CameraID
    {
        get { return this.CameraIDField; }
        set { this.CameraIDField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public EntryType Direction
    {
        get { return this.DirectionField; }
        set { this.DirectionField = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DirectionSpecified
    {
        get { return this.DirectionFieldSpecified; }
        set { this.DirectionFieldSpecified = value; }
    }
}
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Ent" +
    "ity.StorageState")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class LCustomizableDayInfo
{
    private System.DateTime DateField;

    private bool DateFieldSpecified;

    private CustomizableDayType DayTypeField;

    private bool DayTypeFieldSpecified;

    private string IdField;

    private string NameField;

    private System.Nullable<System.DateTime> TransferedDateField;

    private bool TransferedDateFieldSpecified;

    [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public System.DateTime Date
    {
        get { return this.DateField; }
        set { this.DateField = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DateSpecified
    {
        get { return this.DateFieldSpecified; }
        set { this.DateFieldSpecified = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public CustomizableDayType DayType
    {
        get { return this.DayTypeField; }
        set { this.DayTypeField = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DayTypeSpecified
    {
        get { return this.DayTypeFieldSpecified; }
        set { this.DayTypeFieldSpecified = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string Id
    {
        get { return this.IdField; }
        set { this.IdField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
    public string Name
    {
        get { return this.NameField; }
        set { this.NameField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
    public System.Nullable<System.DateTime> TransferedDate
    {
        get { return this.TransferedDateField; }
        set { this.TransferedDateField = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TransferedDateSpecified
    {
        get { return this.TransferedDateFieldSpecified; }
        set { this.TransferedDateFieldSpecified = value; }
    }
}
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Ent" +
    "ity.StorageState")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class LDriversCustomizableDays
{
    private LCustomizableDayInfo[] DaysField;

    private string DriverIDField;

    private int IdField;

    private bool IdFieldSpecified;

    [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
    public LCustomizableDayInfo[] Days
    {
        get { return this.DaysField; }
        set { this.DaysField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string DriverID
    {
        get { return this.DriverIDField; }
        set { this.DriverIDField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public int Id
    {
        get { return this.IdField; }
        set { this.IdField = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool IdSpecified
    {
        get { return this.IdFieldSpecified; }
        set { this.IdFieldSpecified = value; }
    }
}
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Ent" +
    "ity.StorageState")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class LChangedCustomizableDays
{
    private LDriversCustomizableDays[] RowsField;

    [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
    public LDriversCustomizableDays[] Rows
    {
        get { return this.RowsField; }
        set { this.RowsField = value; }
    }
}
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Ent" +
    "ity.StorageState")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class DoorRelay
{
    private bool AccessField;

    private bool AccessFieldSpecified;

    private int PositionField;

    private bool PositionFieldSpecified;

    [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public bool Access
    {
        get { return this.AccessField; }
        set { this.AccessField = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AccessSpecified
    {
        get { return this.AccessFieldSpecified; }
        set { this.AccessFieldSpecified = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public int Position
    {
        get { return this.PositionField; }
        set { this.PositionField = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool PositionSpecified
    {
        get { return this.PositionFieldSpecified; }
        set { this.PositionFieldSpecified = value; }
    }
}
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Ent" +
    "ity.StorageState")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class DoorRelays
{
    private DoorRelay[] RelaysField;

    private BoxAccessLevelMode TypeField;

    private bool TypeFieldSpecified;

    [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
    public DoorRelay[] Relays
    {
        get { return this.RelaysField; }
        set { this.RelaysField = value; }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public BoxAccessLevelMode Type
    {
        get { return this.TypeField; }
        set { this.TypeField = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TypeSpecified
    {
        get { return this.TypeFieldSpecified; }
        set { this.TypeFieldSpecified = value; }
    }
}
}
