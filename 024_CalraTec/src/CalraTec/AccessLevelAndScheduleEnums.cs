using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace CalraTec
{

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.AccessLevels")]
public enum AccessLevelSortedColumn
{
    None = 0,
    Name = 1,
    Description = 2
}

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.AccessLevels")]
public enum AccessLevelsOwner
{
    Parent = 0,
    Self = 1
}

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.AccessLevels.AcsAccesPoints")]
public enum AccessPointSortType
{
    None = 0,
    Name = 1,
    Type = 2
}

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver")]
public enum AcsAccessPointType
{
    Unknown = 0,
    Door = 1,
    OneSidedDoor = 2,
    Tourniquet = 3,
    Gate = 4,
    Locker = 5,
    KeyCabinet = 6,
    RoomKey = 7,
    FaceController = 8
}

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Schedule")]
public enum AcsCustomizableDayType
{
    Holiday = 0
}

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Schedule")]
public enum AcsScheduleBuiltInType
{
    Custom = 0,
    Always = 1,
    Never = 2,
    General = 3
}

[Serializable]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Schedule")]
[GeneratedCode("svcutil", "4.8.3928.0")]
public enum AcsScheduleOwnerType
{
    ACSSchedule = 0,
    ReactionSchedule = 1
}

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Schedule")]
public enum AcsScheduleType
{
    Day = 0,
    MultiDay = 1,
    Week = 2
}

[Serializable]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Schedule")]
[GeneratedCode("svcutil", "4.8.3928.0")]
public enum AcsTimeIntervalType
{
    Pass = 0,
    Entry = 1,
    Exit = 2,
    Service = 3
}

[Serializable]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/System.Net.Sockets")]
[GeneratedCode("svcutil", "4.8.3928.0")]
public enum AddressFamily
{
    Unknown = 0,
    Unspecified = 1,
    Unix = 2,
    InterNetwork = 3,
    ImpLink = 4,
    Pup = 5,
    Chaos = 6,
    NS = 7,
    Ipx = 8,
    Iso = 9,
    Osi = 10,
    Ecma = 11,
    DataKit = 12,
    Ccitt = 13,
    Sna = 14,
    DecNet = 15,
    DataLink = 16,
    Lat = 17,
    HyperChannel = 18,
    AppleTalk = 19,
    NetBios = 20,
    VoiceView = 21,
    FireFox = 22,
    Banyan = 23,
    Atm = 24,
    InterNetworkV6 = 25,
    Cluster = 26,
    Ieee12844 = 27,
    Irda = 28,
    NetworkDesigners = 29,
    Max = 30
}

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log")]
public enum AlcoCheckState
{
    NotRequired = 0,
    CheckPerformed = 1,
    CheckRefused = 2,
    CommunicationFailure = 3,
    DailyAlcotestingNotConfirmed = 4
}

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.AlcoGroup")]
public enum AssignmentFilter
{
    Position = 0,
    Group = 1,
    PositionCode = 2
}

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.BasIp")]
public enum BasIPVersion
{
    Ver1 = 0,
    Ver2 = 1,
    Ver3 = 2
}

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Mifare")]
public enum BlockData
{
    None = 0,
    Key = 1,
    Biometric = 2
}

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.BoxAccessLevel")]
public enum BoxAccessLevelMode
{
    User = 0,
    FullAccess = 1
}

[Serializable]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Branch")]
[GeneratedCode("svcutil", "4.8.3928.0")]
public enum BranchSortedColumn
{
    None = 0,
    Name = 1,
    Comment = 2
}

[Serializable]
[GeneratedCode("svcutil", "4.8.3928.0")]
[XmlType(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
public enum CUDType
{
    Create = 0,
    Delete = 1
}

internal class MelviRixAttribute : Attribute
{
    // Methods
    public MelviRixAttribute(string strPattern)
    {
    }
}
}
