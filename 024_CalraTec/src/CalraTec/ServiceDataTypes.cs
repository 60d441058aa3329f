// Data types of the RusGuard services that the generated clients and the plug-in name and that are not
// among the generated files: written from their callers, in the form of the generated types beside them
// (XML-serialized, members in order). A type that only appears in a signature has no members here.
using System;
using System.Xml.Serialization;

namespace CalraTec
{
    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log")]
    public class LogData
    {
        [XmlArray(IsNullable = true, Order = 0)]
        public LogMessage[] Messages { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log")]
    public class LogMessage
    {
        [XmlElement(Order = 0)]
        public long Id { get; set; }

        [XmlElement(Order = 1)]
        public LogMsgType LogMessageType { get; set; }

        [XmlElement(Order = 2)]
        public LogMsgSubType LogMessageSubType { get; set; }

        [XmlElement(IsNullable = true, Order = 3)]
        public string Message { get; set; }

        [XmlElement(IsNullable = true, Order = 4)]
        public string Details { get; set; }

        [XmlElement(IsNullable = true, Order = 5)]
        public string DriverID { get; set; }

        [XmlElement(IsNullable = true, Order = 6)]
        public string DriverName { get; set; }

        [XmlElement(IsNullable = true, Order = 7)]
        public string EmployeeID { get; set; }

        [XmlElement(IsNullable = true, Order = 8)]
        public string EmployeeFirstName { get; set; }

        [XmlElement(IsNullable = true, Order = 9)]
        public string EmployeeSecondName { get; set; }

        [XmlElement(IsNullable = true, Order = 10)]
        public string EmployeeLastName { get; set; }

        [XmlElement(IsNullable = true, Order = 11)]
        public string EmployeeGroupId { get; set; }

        [XmlElement(IsNullable = true, Order = 12)]
        public string EmployeeGroupName { get; set; }

        [XmlElement(IsNullable = true, Order = 13)]
        public string EmployeeGroupFullName { get; set; }

        [XmlElement(IsNullable = true, Order = 14)]
        public string OperatorLogin { get; set; }

        [XmlElement(IsNullable = true, Order = 15)]
        public string OperatorFullName { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log")]
    public class LogMessageTypeSlimInfo
    {
        [XmlElement(Order = 0)]
        public LogMsgType LogMessageType { get; set; }

        [XmlElement(IsNullable = true, Order = 1)]
        public string Name { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log")]
    public class LogMessageSubtypeSlimInfo
    {
        [XmlElement(Order = 0)]
        public LogMsgSubType LogMessageSubtype { get; set; }

        [XmlElement(Order = 1)]
        public LogMsgType LogMessageType { get; set; }

        [XmlElement(IsNullable = true, Order = 2)]
        public string Name { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    public class AcsEmployeeGroup
    {
        [XmlElement(IsNullable = true, Order = 0)]
        public string ID { get; set; }

        [XmlElement(IsNullable = true, Order = 1)]
        public string Name { get; set; }

        [XmlElement(Order = 2)]
        public bool IsRemoved { get; set; }

        [XmlArray(IsNullable = true, Order = 3)]
        public AcsEmployeeGroup[] EmployeeGroups { get; set; } = new AcsEmployeeGroup[0];
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    public class AcsEmployeeSlim
    {
        [XmlElement(IsNullable = true, Order = 0)]
        public string ID { get; set; }

        [XmlElement(IsNullable = true, Order = 1)]
        public string FirstName { get; set; }

        [XmlElement(IsNullable = true, Order = 2)]
        public string SecondName { get; set; }

        [XmlElement(IsNullable = true, Order = 3)]
        public string LastName { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    public class AcsEmployeeFull
    {
        [XmlElement(IsNullable = true, Order = 0)]
        public string ID { get; set; }

        [XmlElement(IsNullable = true, Order = 1)]
        public string FirstName { get; set; }

        [XmlElement(IsNullable = true, Order = 2)]
        public string SecondName { get; set; }

        [XmlElement(IsNullable = true, Order = 3)]
        public string LastName { get; set; }

        [XmlElement(IsNullable = true, Order = 4)]
        public string EmployeeGroupID { get; set; }

        [XmlElement(Order = 5)]
        public bool IsRemoved { get; set; }
    }

    /// <summary>A page of employees, as the employee list answers.</summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    public class AcsEmployeesData
    {
        [XmlArray(IsNullable = true, Order = 0)]
        public AcsEmployeeSlim[] Employees { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
    public class LNetInfo
    {
        [XmlElement(IsNullable = true, Order = 0)]
        public string Id { get; set; }

        [XmlElement(IsNullable = true, Order = 1)]
        public string Name { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
    public class LServerInfo
    {
        [XmlElement(IsNullable = true, Order = 0)]
        public string Id { get; set; }

        [XmlElement(IsNullable = true, Order = 1)]
        public string Name { get; set; }

        [XmlElement(Order = 2)]
        public ServerType ServerType { get; set; }
    }

    public class Absent
    {
    }

    public class AccessPointData
    {
    }

    public class AcsAccessLevelSaveData
    {
    }

    public class AcsAccessLevelSlimInfo
    {
    }

    public class AcsAccessPointBase
    {
    }

    public class AcsAccessPointDriverInfo
    {
    }

    public class AcsAccessPointSlimInfo
    {
    }

    public class AcsConfiguratorSaveData
    {
    }

    public class AcsCustomDay
    {
    }

    public class AcsCustomizableDayBase
    {
    }

    public class AcsEmployee
    {
    }

    public class AcsEmployeeFullBase
    {
    }

    public class AcsEmployeeInfo
    {
    }

    public class AcsEmployeeSlimBase
    {
    }

    public class AcsVehicleSearched
    {
    }

    public class AcsWorkDayWithTransfer
    {
    }

    public class BranchData
    {
    }

    public class CardTypeBiometricPermission
    {
    }

    public class Chart
    {
    }

    public class ClaimInfo
    {
    }

    public class DataForPeriodModel
    {
    }

    public class DataForViolator
    {
    }

    public class DataOnPresenceInWorkplace
    {
    }


    public class DepartmentTreeModel
    {
    }

    public class DictionaryElementSaveInfo
    {
    }

    public class DictionaryElementsFilter
    {
    }

    public class DictionaryElementsInfoData
    {
    }

    public class DriverEventNotification
    {
    }

    public class DriverFigureInfo
    {
    }

    public class DriverFigureSaveData
    {
    }

    public class EmployeeGroupForAlcoGroupFull
    {
    }

    public class FavoriteFolderInfo
    {
    }

    public class FavoriteFolderInfoWithEmployeeGroup
    {
    }

    public class FilterTagFullInfo
    {
    }

    public class FirebirdIncidentEventsResult
    {
    }

    public class FolderInfo
    {
    }

    public class FolderInfoWithAccessLevel
    {
    }

    public class IncidentElementFullInfo
    {
    }

    public class IncidentSaveInfo
    {
    }

    public class IncidentTemplateInfo
    {
    }

    public class IncidentTemplateSaveData
    {
    }

    public class IncidentTypeInfo
    {
    }

    public class IncidentsFilter
    {
    }

    public class IncidentsInfoData
    {
    }

    public class KeyKeeperCommandResult
    {
    }

    public class LAccessLevelsData
    {
    }

    public class LChangedKeys
    {
    }

    public class LKeyInfo
    {
    }

    public class LNetworkChanges
    {
    }

    public class LProperty
    {
    }

    public class LPropertyValue
    {
    }

    public class LUser
    {
    }

    public class LUserGroup
    {
    }

    public class LUserGroupsData
    {
    }

    public class LUsersData
    {
    }

    public class MapInfo
    {
    }

    public class MapSaveData
    {
    }

    public class MifareProfileInfo
    {
    }

    public class NUUOArchiveServerCollectionResult
    {
    }

    public class NotificationInfo
    {
    }

    public class NotificationState
    {
    }

    public class Operation
    {
    }

    public class OrganizationDictionaryElementInfo
    {
    }

    public class ReactionEventSlimInfo
    {
    }

    public class ReactionEventsFromDevicesSlimInfo
    {
    }

    public class ReactionFullInfo
    {
    }

    public class ReactionSendSMSActionSaveData
    {
    }

    public class ReactionSendSMSActionSlimInfo
    {
    }

    public class ReactionSlimInfo
    {
    }

    public class SecurityGroupDictionaryElementInfo
    {
    }

    public class TupleOfguidNullableOfdateTimeGOBf0pnW
    {
    }

    public class UserPassSlimData
    {
    }

    public class Violation
    {
    }

    public class Violator
    {
    }

    public class ViolatorFilter
    {
    }

    public class WorkSchedulesData
    {
    }

    public class WorkZonesAccessPointBase
    {
    }

    public class WorkZonesData
    {
    }

    public class WorkplaceModuleInfo
    {
    }

    public class WorkplaceModuleSaveData
    {
    }

    public class WorkplaceSaveData
    {
    }

    public class AccessPoint2CameraChainResult
    {
    }

    public class AcsAccessPointSaveData
    {
    }

    public class AcsAlcoGroupSaveData
    {
    }

    public class AcsAlcoGroupSlimInfo
    {
    }

    public class AcsVehicle
    {
    }

    public class AcsVehicleSavedData
    {
    }

    public class ArrayOfKeyValueOfstringstringKeyValueOfstringstring
    {
    }

    public class AttachedEmployeesForVehicle
    {
    }

    public class CabinetStatus
    {
    }

    public class ClaimSaveData
    {
    }

    public class DayTypeSaveData
    {
    }

    public class DayTypeSlimInfo
    {
    }

    public class EmployeeGroupForAlcoGroup
    {
    }

    public class FavoriteFolderSaveData
    {
    }

    public class FilterTagSaveData
    {
    }

    public class FolderSaveData
    {
    }

    public class ISS_Recognition_SaveData
    {
    }

    public class ISS_Recognition_SlimInfo
    {
    }

    public class KeyKeeperControllerResult
    {
    }

    public class LResourcePropertyValues
    {
    }

    public class NTechLabRecognitionServiceResult
    {
    }

    public class PlanModel
    {
    }

    public class ReactionEventsFromDevicesSaveData
    {
    }

    public class ReactionSaveData
    {
    }

    public class RemoteTerminalSaveData
    {
    }

    public class RoomKeyInfo
    {
    }

    public class TupleOfArrayOfAcsBoxAccessLevelElementSlimInfoArrayOfAcsBoxAccessLevelElementSlimInfoArrayOfAcsBoxAccessLevelElementSlimInfoZNgA9GgH
    {
    }

    public class WorkTimetableSlimInfo
    {
    }

    public class WorkZonesAccessPointSaveData
    {
    }

    public class WorkZonesAccessPointSlimInfo
    {
    }
}

namespace SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields
{
    public class IntegerField : AdditionalFieldBase
    {
    }

    public class OwnerDoubleValue : OwnerValueBase
    {
    }

    public class AddListInfo : AddFieldInfo
    {
    }
}
