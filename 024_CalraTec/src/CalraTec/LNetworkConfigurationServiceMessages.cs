// The request and response messages of ILNetworkConfigurationService that the generated client builds and reads and that
// are not among the generated files: written from that client (the fields it sets, the result it reads).
using System;

namespace CalraTec
{
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAccessLevelsToEmployeeGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAccessLevelsToEmployeeGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeGroupID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] accessLevelIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAccessLevelsToEmployeeGroupWithPeriod", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAccessLevelsToEmployeeGroupWithPeriodRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeGroupID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAccessLevelsToEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAccessLevelsToEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] accessLevelIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAccessLevelsToEmployeeWithPeriod", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAccessLevelsToEmployeeWithPeriodRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public bool partOfCreateOperation;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAccessPoint2CameraChain", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAccessPoint2CameraChainRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AccessPoint2CameraSaveData saveData;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsAccessLevel", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsAccessLevelRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.AcsAccessLevelSaveData data;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] tagIDs;

        public AddAcsAccessLevelRequest()
        {
        }

        public AddAcsAccessLevelRequest(CalraTec.AcsAccessLevelSaveData data, string[] tagIDs)
        {
            this.data = data;
            this.tagIDs = tagIDs;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsAccessPoint", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsAccessPointRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string acsAccessLevelId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string acsAccessPointDriverId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public AcsAccessPointSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsBoxAccessLevel", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsBoxAccessLevelRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.AcsBoxAccessLevelSaveData data;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] tagIDs;

        public AddAcsBoxAccessLevelRequest()
        {
        }

        public AddAcsBoxAccessLevelRequest(CalraTec.AcsBoxAccessLevelSaveData data, string[] tagIDs)
        {
            this.data = data;
            this.tagIDs = tagIDs;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsDayScheduleForOwner", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsDayScheduleForOwnerRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string comment;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public RGDayIntervals dayIntervals;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public AcsScheduleOwnerType owner;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsDaySchedule", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsDayScheduleRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string comment;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public RGDayIntervals dayIntervals;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsEmployeeGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsEmployeeGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string parentId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string comment;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string[] tagIDs;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public bool isGuestGroup;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public string groupCode;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsEmployeeGroupWithGroupType", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsEmployeeGroupWithGroupTypeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string parentId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string comment;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string[] tagIDs;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public EmployeeGroupType isGuestGroup;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public string groupCode;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsMultiDaySchedule", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsMultiDayScheduleRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string comment;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public CalraTec.RGDayIntervals[] dayIntervals;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsVehicle", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsVehicleRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string VehicleGroupID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public AcsVehicleSavedData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAlcoGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAlcoGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.AcsAlcoGroupSaveData data;

        public AddAlcoGroupRequest()
        {
        }

        public AddAlcoGroupRequest(CalraTec.AcsAlcoGroupSaveData data)
        {
            this.data = data;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddBranch", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddBranchRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string description;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddCardType", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddCardTypeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string description;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddClaim", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddClaimRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string userGroupId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public ClaimSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddDayType", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddDayTypeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public DayTypeSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddDictionaryElement", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddDictionaryElementRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.DictionaryElementSaveInfo info;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.DictionaryType type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddDriversToReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddDriversToReactionEventRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] driverIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmailDistributionAddress", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmailDistributionAddressRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.EmailDistributionAddressSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployee2VehicleChain", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployee2VehicleChainRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public EmployeesVehicle[] vehicles;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeeGroupsToAlcoGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeeGroupsToAlcoGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string alcoGroupId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.EmployeeGroupForAlcoGroup[] groups;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeeGroupsToReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeeGroupsToReactionEventRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeGroupIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeeGroupsToReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeeGroupsToReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeGroupIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeePositionsToAlcoGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeePositionsToAlcoGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string alcoGroupId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] positionIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReactionEventByGroups", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToReactionEventByGroupsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeGroupIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToReactionEventRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReportParametersByGroups", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToReportParametersByGroupsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeGroupIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReportParametersByTabNumbers", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToReportParametersByTabNumbersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string emplGroupId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public int[] employeeTabNumersIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToSecurityGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToSecurityGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string securityGroup;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddFavoriteFolderByWorplace", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddFavoriteFolderByWorplaceRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FavoriteFolderSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddFavoriteFolder", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddFavoriteFolderRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FavoriteFolderSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddField", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddFieldRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AdditionalFieldBase field;

        public AddFieldRequest()
        {
        }

        public AddFieldRequest(AdditionalFieldBase field)
        {
            this.field = field;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddFilterTag", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddFilterTagRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public FilterTagSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddFolder", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddFolderRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FolderSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddLogMessageForAccessPoint", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddLogMessageForAccessPointRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string accessPointID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public long keyNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public LogMsgSubType subType;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public System.DateTime dateTime;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public string message;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public string details;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=6)]
        public string operatorID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=7)]
        public string vehicleID;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddLogMessageSubtypesToReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddLogMessageSubtypesToReactionEventRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public LogMsgSubType[] subtypes;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddMifareProfile", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddMifareProfileRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public MifareProfileSaveData data;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] tagIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddPhoneNumber", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddPhoneNumberRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.PhoneNumberOwner owner;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string ownerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public CalraTec.PhoneNumberSaveData data;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public bool partOfCreateOperation;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddPhotoOrder", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddPhotoOrderRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.PhotoOrder photoOrder;

        public AddPhotoOrderRequest()
        {
        }

        public AddPhotoOrderRequest(CalraTec.PhotoOrder photoOrder)
        {
            this.photoOrder = photoOrder;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddReactionAction", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddReactionActionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reactionId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public ReactionActionType actionType;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public ReactionActionSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddReactionEventRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reactionId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public ReactionEventType eventType;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public ReactionEventSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddReaction", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddReactionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public ReactionSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddSwitchedOffLogDriversToWorkplace", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddSwitchedOffLogDriversToWorkplaceRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string workplaceId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] driverIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddSwitchedOffLogMessageSubtypesToWorkplace", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddSwitchedOffLogMessageSubtypesToWorkplaceRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string workplaceId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public LogMsgSubType[] subtypes;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddTag", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddTagRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public TagSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddUserGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string description;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserGroupsToUser", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddUserGroupsToUserRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string userID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] userGroupIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserPass", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddUserPassRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public UserPassSlimSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUser", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddUserRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string login;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string passsword;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string fullName;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string description;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUsersToUserGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddUsersToUserGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string userGroupID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] userIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddVehicleTypesToReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddVehicleTypesToReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] vehicleIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddVehiclesToReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddVehiclesToReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] vehicleIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkSchedule", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkScheduleRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public WorkScheduleSlimSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkSchedulesToEmployeeGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkSchedulesToEmployeeGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeGroupID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] workScheduleIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkSchedulesToEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkSchedulesToEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] workScheduleIDs;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public bool partOfCreateOperation;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkZone", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkZoneRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public WorkZoneSlimSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkZonesAccessPoint", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkZonesAccessPointRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string workZoneId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string acsAccessPointDriverId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public WorkZonesAccessPointSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkZonesToEmployeeGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkZonesToEmployeeGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeGroupID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] workZoneIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkZonesToEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkZonesToEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] workZoneIDs;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public bool partOfCreateOperation;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkZonesToReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkZonesToReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] workZoneIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Add_ISS_DriverEventPlayback", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Add_ISS_DriverEventPlaybackRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ISS_DriverEventPlaybackSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Add_ISS_Driver", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Add_ISS_DriverRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ISS_Driver_SaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Add_ISS_IIDK", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Add_ISS_IIDKRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ISS_IIDK_SaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Add_ISS_Recognition", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Add_ISS_RecognitionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ISS_Recognition_SaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AlcoGroupChangePriority", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AlcoGroupChangePriorityRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;

        public AlcoGroupChangePriorityRequest()
        {
        }

        public AlcoGroupChangePriorityRequest(string[] ids)
        {
            this.ids = ids;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ClearFaceX", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class ClearFaceXRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string address;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int port;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ClearPhotoState", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class ClearPhotoStateRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.RecognitionMarker marker;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string contextId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteEmployeeTimetable", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class DeleteEmployeeTimetableRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public System.DateTime[] dates;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public bool partOfCreateOperation;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFields", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class DeleteFieldsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;

        public DeleteFieldsRequest()
        {
        }

        public DeleteFieldsRequest(string[] ids)
        {
            this.ids = ids;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeletePhotoFields", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class DeletePhotoFieldsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;

        public DeletePhotoFieldsRequest()
        {
        }

        public DeletePhotoFieldsRequest(string[] ids)
        {
            this.ids = ids;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ForceAssignAcsKeyForEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class ForceAssignAcsKeyForEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int indexNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public AcsKeySaveData keyData;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public bool partOfCreateOperation;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAccessPoint2CameraForAccessPoint", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAccessPoint2CameraForAccessPointRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] driverId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeesForVehicle", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeesForVehicleRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string vehicleId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public bool includeRemoved;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncidentStatisticReportByWeek", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetIncidentStatisticReportByWeekRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.IncidentStatisticData incidentStatisticData;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.Extension extension;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncidentStatisticReport", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetIncidentStatisticReportRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.IncidentStatisticData incidentStatisticData;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.Extension extension;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeyKeeperSlotsStatus", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetKeyKeeperSlotsStatusRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string keyKeeperControllerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string cabinetID;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeyLocation", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetKeyLocationRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public uint keyNumber;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReportingServicesUrl", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetReportingServicesUrlRequest
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSecureOSCameras", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetSecureOSCamerasRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string iidkId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVehicleForEmployeeIncludeRemovedEmployees", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetVehicleForEmployeeIncludeRemovedEmployeesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public bool includeRemovedEmployees;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVehicleForEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetVehicleForEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetViolationPlan", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetViolationPlanRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string group;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Import", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class ImportRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public byte[] data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadKeyKeeperServiceConfiguration", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class LoadKeyKeeperServiceConfigurationRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string ip;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string login;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string password;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadNTechLabRecognitionServiceConfiguration", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class LoadNTechLabRecognitionServiceConfigurationRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string ip;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string login;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string password;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadPanasonicConfiguration", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class LoadPanasonicConfigurationRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string ip;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string login;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string password;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public int httpPort;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public int devType;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="MoveFavoriteFolderByWorkplace", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class MoveFavoriteFolderByWorkplaceRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string workplaceId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string folderId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string parentId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string beforeFolderId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public string afterFolderId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="MoveFavoriteFolder", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class MoveFavoriteFolderRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string userId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string folderId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string parentId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string beforeFolderId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public string afterFolderId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="MoveFolder", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class MoveFolderRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.OwnerType owner;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string folderId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string parentId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string beforeFolderId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public string afterFolderId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="MoveVehiclesToGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class MoveVehiclesToGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string groupId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] VehiclesIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="OpenKeyKeeperDoorAndTakeKey", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class OpenKeyKeeperDoorAndTakeKeyRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string deviceServerID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.RoomKeyInfo keyInfo;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public uint keyNumber;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveAccessLevelsFromEmployeeForce", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveAccessLevelsFromEmployeeForceRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveAccessPoint2CameraChain", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveAccessPoint2CameraChainRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveAcsAccessLevel", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveAcsAccessLevelRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] accessPointIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveAcsBoxAccessLevel", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveAcsBoxAccessLevelRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] accessElementIds;

        public RemoveAcsBoxAccessLevelRequest()
        {
        }

        public RemoveAcsBoxAccessLevelRequest(string id, string[] accessElementIds)
        {
            this.id = id;
            this.accessElementIds = accessElementIds;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveCell", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveCellRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] cellIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveDayTypes", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveDayTypesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveDectionaryElement", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveDectionaryElementRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.DictionaryType type;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public bool isIgnoreIncidentRigths;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveDriversFromReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveDriversFromReactionEventRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] driverIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmailAddress", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmailAddressRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public bool partOfCreateOperation;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmailDistributionAddresses", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmailDistributionAddressesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeFromReactionActionByGroups", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeeFromReactionActionByGroupsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string actionId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeGroupIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeFromReactionEventByGroups", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeeFromReactionEventByGroupsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeGroupIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeFromReportParametersByGroups", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeeFromReportParametersByGroupsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeGroupIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeGroupsFromReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeeGroupsFromReactionEventRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeGroupIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeGroupsFromReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeeGroupsFromReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeGroupIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeesFromReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeesFromReactionEventRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeesFromReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeesFromReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeesToSecurityGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeesToSecurityGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string securityGroup;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeeIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveISS_Drivers", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveISS_DriversRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public int[] ids;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveISS_IIDKs", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveISS_IIDKsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveISS_Recognition", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveISS_RecognitionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveIncidentTemplate", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveIncidentTemplateRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveIncidents", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveIncidentsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveLogMessageSubtypesFromReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveLogMessageSubtypesFromReactionEventRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public LogMsgSubType[] subtypes;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemovePhoneNumbers", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemovePhoneNumbersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public bool partOfCreateOperation;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveReactionEvents", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveReactionEventsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] eventIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveSwitchedOffLogDriversFromWorkplace", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveSwitchedOffLogDriversFromWorkplaceRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string workplaceId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] driverIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveSwitchedOffLogMessageSubtypesFromWorkplace", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveSwitchedOffLogMessageSubtypesFromWorkplaceRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string workplaceId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public LogMsgSubType[] subtypes;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveUserGroupsFromUser", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveUserGroupsFromUserRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string userID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] userGroupIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveUsersFromUserGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveUsersFromUserGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string userGroupID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] userIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveVehicleTypesFromReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveVehicleTypesFromReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] vehicleIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveVehiclesFromReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveVehiclesFromReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] vehicleIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkSchedulesFromEmployeeGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkSchedulesFromEmployeeGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeGroupID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] workScheduleIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkSchedulesFromEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkSchedulesFromEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] workScheduleIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkSchedules", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkSchedulesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkZoneFromEmployeeGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkZoneFromEmployeeGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeGroupID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] workZoneIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkZoneFromEmployee", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkZoneFromEmployeeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] workZoneIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkZonesFromReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkZonesFromReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] vehicleIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkZones", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkZonesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] ids;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Remove_ISS_DriverEventPlayback", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Remove_ISS_DriverEventPlaybackRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ISS_DriverEventPlaybackSlimInfo data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ReplaceAccessPointDriver", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class ReplaceAccessPointDriverRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string accessPointId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string acsAccessLevelId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string oldAcsAccessPointDriverId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string acsAccessPointDriverId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public AcsAccessPointSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsAccessLevel", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsAccessLevelRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public AcsAccessLevelSaveData data;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string[] tagIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsAccessPoint", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsAccessPointRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string accessPointId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public AcsAccessPointSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsBoxAccessElements", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsBoxAccessElementsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string boxAccessLevelId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] deletedElements;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public CalraTec.AcsBoxAccessLevelElementSlimInfo[] editedElements;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public CalraTec.AcsBoxAccessElementSaveInfo[] addedElements;

        public SaveAcsBoxAccessElementsRequest()
        {
        }

        public SaveAcsBoxAccessElementsRequest(string boxAccessLevelId, string[] deletedElements, CalraTec.AcsBoxAccessLevelElementSlimInfo[] editedElements, CalraTec.AcsBoxAccessElementSaveInfo[] addedElements)
        {
            this.boxAccessLevelId = boxAccessLevelId;
            this.deletedElements = deletedElements;
            this.editedElements = editedElements;
            this.addedElements = addedElements;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsBoxAccessLevel", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsBoxAccessLevelRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.AcsBoxAccessLevelSaveData data;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string[] tagIDs;

        public SaveAcsBoxAccessLevelRequest()
        {
        }

        public SaveAcsBoxAccessLevelRequest(string id, CalraTec.AcsBoxAccessLevelSaveData data, string[] tagIDs)
        {
            this.id = id;
            this.data = data;
            this.tagIDs = tagIDs;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsDayScheduleForOwner", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsDayScheduleForOwnerRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string comment;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public RGDayIntervals dayIntervals;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public AcsScheduleOwnerType owner;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsDaySchedule", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsDayScheduleRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string comment;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public RGDayIntervals dayIntervals;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsEmployeeGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsEmployeeGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string comment;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string[] tagIDs;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public bool isGuestGroup;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public string groupCode;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsVehicle", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsVehicleRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public AcsVehicleSavedData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAlcoGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAlcoGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.AcsAlcoGroupSaveData data;

        public SaveAlcoGroupRequest()
        {
        }

        public SaveAlcoGroupRequest(string id, CalraTec.AcsAlcoGroupSaveData data)
        {
            this.id = id;
            this.data = data;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveBranch", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveBranchRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string description;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveCardType", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveCardTypeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string description;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveCell", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveCellRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public ScreenCellInfo[] saveData;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveDayType", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveDayTypeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public DayTypeSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveDictionaryElement", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveDictionaryElementRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.DictionaryElementSaveInfo info;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public CalraTec.DictionaryType type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveEmailDistributionAddress", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveEmailDistributionAddressRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.EmailDistributionAddressSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveEmployeeTimtable", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveEmployeeTimtableRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public WorkTimetableSlimInfo[] data;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public bool partOfCreateOperation;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFavoriteFolder", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveFavoriteFolderRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.FavoriteFolderSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveField", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveFieldRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AdditionalFieldBase field;

        public SaveFieldRequest()
        {
        }

        public SaveFieldRequest(AdditionalFieldBase field)
        {
            this.field = field;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFilterTag", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveFilterTagRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public FilterTagSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFolder", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveFolderRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.FolderSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveIncident", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveIncidentRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.IncidentSaveInfo info;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveMifareProfile", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveMifareProfileRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public MifareProfileFullSaveData data;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string connectionId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string[] tagIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SavePhoneNumber", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SavePhoneNumberRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.PhoneNumberSaveData data;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public bool partOfCreateOperation;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SavePhotoOrder", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SavePhotoOrderRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.PhotoOrder photoOrder;

        public SavePhotoOrderRequest()
        {
        }

        public SavePhotoOrderRequest(CalraTec.PhotoOrder photoOrder)
        {
            this.photoOrder = photoOrder;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionActionCommonData", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveReactionActionCommonDataRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public ReactionActionSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionEventCommonData", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveReactionEventCommonDataRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public ReactionEventSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionEventsFromDevices", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveReactionEventsFromDevicesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public ReactionEventsFromDevicesSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveReaction", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveReactionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public ReactionSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveTag", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveTagRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public TagSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveUserGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveUserGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string description;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveUserPassFull", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveUserPassFullRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public UserPassFullSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveUserPass", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveUserPassRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public UserPassSlimSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveUser", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveUserRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string login;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string password;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string fullName;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public string description;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public bool changePasswordRequired;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveWorkSchedule", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveWorkScheduleRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public WorkScheduleSlimSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveWorkTimtable", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveWorkTimtableRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string workScheduleID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public WorkTimetableSlimInfo[] data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveWorkZone", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveWorkZoneRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public WorkZoneSlimSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveWorkZonesAccessPoint", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveWorkZonesAccessPointRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string accessPointId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public WorkZonesAccessPointSaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Save_ISS_Driver", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Save_ISS_DriverRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public int id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.ISS_Driver_SaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Save_ISS_IIDK", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Save_ISS_IIDKRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.ISS_IIDK_SaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Save_ISS_Recognition", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Save_ISS_RecognitionRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.ISS_Recognition_SaveData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAccessLevelToFolder", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAccessLevelToFolderRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string levelID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string folderID;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAccessPoint2CameraChain", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAccessPoint2CameraChainRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string value;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.AccessPoint2CameraChain[] firstCameras;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalColorValue", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalColorValueRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string ownerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string fieldId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public byte[] value;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public bool partOfCreateOperation;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public CalraTec.SavedFieldContext savedFieldContext;

        public SetAdditionalColorValueRequest()
        {
        }

        public SetAdditionalColorValueRequest(string ownerId, string fieldId, byte[] value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext)
        {
            this.ownerId = ownerId;
            this.fieldId = fieldId;
            this.value = value;
            this.partOfCreateOperation = partOfCreateOperation;
            this.savedFieldContext = savedFieldContext;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalDateTimeValue", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalDateTimeValueRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string ownerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string fieldId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public System.Nullable<System.DateTime> value;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public bool partOfCreateOperation;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public SavedFieldContext savedFieldContext;

        public SetAdditionalDateTimeValueRequest()
        {
        }

        public SetAdditionalDateTimeValueRequest(string ownerId, string fieldId, System.Nullable<System.DateTime> value, bool partOfCreateOperation, SavedFieldContext savedFieldContext)
        {
            this.ownerId = ownerId;
            this.fieldId = fieldId;
            this.value = value;
            this.partOfCreateOperation = partOfCreateOperation;
            this.savedFieldContext = savedFieldContext;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalDoubleValue", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalDoubleValueRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string ownerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string fieldId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public System.Nullable<double> value;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public bool partOfCreateOperation;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public CalraTec.SavedFieldContext savedFieldContext;

        public SetAdditionalDoubleValueRequest()
        {
        }

        public SetAdditionalDoubleValueRequest(string ownerId, string fieldId, System.Nullable<double> value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext)
        {
            this.ownerId = ownerId;
            this.fieldId = fieldId;
            this.value = value;
            this.partOfCreateOperation = partOfCreateOperation;
            this.savedFieldContext = savedFieldContext;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalFieldsVlaues", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalFieldsVlauesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string ownerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public AddDateTimeInfo[] addDateTimeInfos;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public AddDoubleInfo[] addDoubleInfo;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public AddIntInfo[] addIntInfos;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public AddStringInfo[] addStringInfos;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=5)]
        public AddColorInfo[] addColorInfo;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=6)]
        public AddListInfo[] addListInfo;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=7)]
        public bool partOfCreateOperation;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=8)]
        public CalraTec.SavedFieldContext savedFieldContext;

        public SetAdditionalFieldsVlauesRequest()
        {
        }

        public SetAdditionalFieldsVlauesRequest(string ownerId, AddDateTimeInfo[] addDateTimeInfos, AddDoubleInfo[] addDoubleInfo, AddIntInfo[] addIntInfos, AddStringInfo[] addStringInfos, AddColorInfo[] addColorInfo, AddListInfo[] addListInfo, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext)
        {
            this.ownerId = ownerId;
            this.addDateTimeInfos = addDateTimeInfos;
            this.addDoubleInfo = addDoubleInfo;
            this.addIntInfos = addIntInfos;
            this.addStringInfos = addStringInfos;
            this.addColorInfo = addColorInfo;
            this.addListInfo = addListInfo;
            this.partOfCreateOperation = partOfCreateOperation;
            this.savedFieldContext = savedFieldContext;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalIntValue", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalIntValueRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string ownerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string fieldId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public System.Nullable<int> value;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public bool partOfCreateOperation;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public CalraTec.SavedFieldContext savedFieldContext;

        public SetAdditionalIntValueRequest()
        {
        }

        public SetAdditionalIntValueRequest(string ownerId, string fieldId, System.Nullable<int> value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext)
        {
            this.ownerId = ownerId;
            this.fieldId = fieldId;
            this.value = value;
            this.partOfCreateOperation = partOfCreateOperation;
            this.savedFieldContext = savedFieldContext;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalListValue", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalListValueRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string ownerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string fieldId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public ListItem value;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public bool partOfCreateOperation;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public CalraTec.SavedFieldContext savedFieldContext;

        public SetAdditionalListValueRequest()
        {
        }

        public SetAdditionalListValueRequest(string ownerId, string fieldId, ListItem value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext)
        {
            this.ownerId = ownerId;
            this.fieldId = fieldId;
            this.value = value;
            this.partOfCreateOperation = partOfCreateOperation;
            this.savedFieldContext = savedFieldContext;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalStringValue", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalStringValueRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string ownerId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string fieldId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string value;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public bool partOfCreateOperation;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public CalraTec.SavedFieldContext savedFieldContext;

        public SetAdditionalStringValueRequest()
        {
        }

        public SetAdditionalStringValueRequest(string ownerId, string fieldId, string value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext)
        {
            this.ownerId = ownerId;
            this.fieldId = fieldId;
            this.value = value;
            this.partOfCreateOperation = partOfCreateOperation;
            this.savedFieldContext = savedFieldContext;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetBiometricPermissions", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetBiometricPermissionsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.CardTypeBiometricPermission[] perms;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetBranchToReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetBranchToReportParametersRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] branchesIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetEmployeeGroupToFavoriteFolderByWorkplace", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetEmployeeGroupToFavoriteFolderByWorkplaceRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string workplaceId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string employeeGroupID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string favoriteFolderID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public string path;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetEmployeeGroupToFavoriteFolder", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetEmployeeGroupToFavoriteFolderRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string userId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string employeeGroupID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string favoriteFolderID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public string name;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=4)]
        public string path;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetEmployees2AlcoGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetEmployees2AlcoGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string alcoGroupId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] employeesIds;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public string[] deletedEmployeesIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetFilterTagsForResource", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetFilterTagsForResourceRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] tagIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetOrganization2EmployeeChain", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetOrganization2EmployeeChainRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.Employee2OrganizationAssignment[] organizationAssignments;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetOrganization2VehicleChain", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetOrganization2VehicleChainRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string vehicleID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public Employee2OrganizationAssignment[] organizationAssignments;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetPositionCodesToAlcoGroup", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetPositionCodesToAlcoGroupRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string alcoGroupId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] codes;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetPropertyValues", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetPropertyValuesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public LResourcePropertyValues[] resources;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetRemoteTerminalSettingsByWorkplaceModuleId", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetRemoteTerminalSettingsByWorkplaceModuleIdRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string moduleId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public RemoteTerminalSaveData saveData;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetTagsForResource", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetTagsForResourceRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string[] tagIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetUidsKeys", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetUidsKeysRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public UidKeyInfo[] data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetUserPassEditor", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetUserPassEditorRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string passID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public UserPassEditorData data;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetViolationPlan", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetViolationPlanRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string group;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public PlanModel[] plan;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SyncFaceX", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SyncFaceXRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string address;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public int port;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateAcsKeyEndTime", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class UpdateAcsKeyEndTimeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public long data;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public int indexNumber;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public System.Nullable<System.DateTime> endDate;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateBasIpDrivers", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class UpdateBasIpDriversRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string serverID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public CalraTec.LResourcePropertyValues[] resources;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public CalraTec.BasIPVersion basIpVersion;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateEmployeeTimeTable", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class UpdateEmployeeTimeTableRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public WorkTimetableSlimInfo[] data;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public System.DateTime beginDate;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public System.DateTime endDate;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateWorkTimeTable", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class UpdateWorkTimeTableRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string workScheduleID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public WorkTimetableSlimInfo[] data;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public System.DateTime beginDate;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=3)]
        public System.DateTime endDate;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAccessLevelsToEmployeeGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAccessLevelsToEmployeeGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAccessLevelsToEmployeeGroupWithPeriodResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAccessLevelsToEmployeeGroupWithPeriodResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAccessLevelsToEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAccessLevelsToEmployeeResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAccessLevelsToEmployeeWithPeriodResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAccessLevelsToEmployeeWithPeriodResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAccessPoint2CameraChainResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAccessPoint2CameraChainResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AccessPoint2CameraChain AddAccessPoint2CameraChainResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsAccessPointResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsAccessPointResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsAccessPointSlimInfo AddAcsAccessPointResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsDayScheduleForOwnerResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsDayScheduleForOwnerResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsDaySchedule AddAcsDayScheduleForOwnerResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsDayScheduleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsDayScheduleResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsDaySchedule AddAcsDayScheduleResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsEmployeeGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsEmployeeGroupResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsEmployeeGroup AddAcsEmployeeGroupResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsVehicleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsVehicleResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsVehicle AddAcsVehicleResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddBranchResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddBranchResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public BranchInfo AddBranchResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddCardTypeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddCardTypeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CardTypeInfo AddCardTypeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddClaimResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddClaimResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddClaimResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddDayTypeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddDayTypeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public DayTypeSlimInfo AddDayTypeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddDriversToReactionEventResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddDriversToReactionEventResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddDriversToReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddDriversToReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployee2VehicleChainResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployee2VehicleChainResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public TupleOfArrayOfguidArrayOfguid0dMmj3_Sh AddEmployee2VehicleChainResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeeGroupsToReactionActionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeeGroupsToReactionActionResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeeGroupsToReactionEventResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeeGroupsToReactionEventResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeeGroupsToReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeeGroupsToReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeePositionsToAlcoGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeePositionsToAlcoGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReactionActionByGroupsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToReactionActionByGroupsResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReactionActionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToReactionActionResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReactionEventByGroupsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToReactionEventByGroupsResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReactionEventResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToReactionEventResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReportParametersByGroupsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToReportParametersByGroupsResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReportParametersByTabNumbersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToReportParametersByTabNumbersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToSecurityGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeesToSecurityGroupResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] AddEmployeesToSecurityGroupResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddFilterTagResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddFilterTagResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddFilterTagResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddLogMessageForAccessPointResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddLogMessageForAccessPointResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public long AddLogMessageForAccessPointResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddLogMessageSubtypesToReactionEventResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddLogMessageSubtypesToReactionEventResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddMifareProfileResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddMifareProfileResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public MifareProfileInfo AddMifareProfileResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddNestedCellResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddNestedCellResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] AddNestedCellResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddReactionActionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddReactionActionResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddReactionActionResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddReactionEventResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddReactionEventResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddReactionEventResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddReactionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddReactionResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddReactionResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddSwitchedOffLogDriversToWorkplaceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddSwitchedOffLogDriversToWorkplaceResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddSwitchedOffLogMessageSubtypesToWorkplaceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddSwitchedOffLogMessageSubtypesToWorkplaceResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddTagResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddTagResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddTagResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddUserGroupResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public LUserGroup AddUserGroupResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserGroupsToUserResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddUserGroupsToUserResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserPassResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddUserPassResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddUserPassResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddUserResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public LUser AddUserResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUsersToUserGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddUsersToUserGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddVehicleTypesToReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddVehicleTypesToReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddVehiclesToReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddVehiclesToReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkScheduleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkScheduleResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public WorkScheduleSlimInfo AddWorkScheduleResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkZoneResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkZoneResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public WorkZoneSlimInfo AddWorkZoneResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkZonesAccessPointResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkZonesAccessPointResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public WorkZonesAccessPointSlimInfo AddWorkZonesAccessPointResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkZonesToReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkZonesToReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsAccessLevelResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsAccessLevelResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.AcsAccessLevelSlimInfo AddAcsAccessLevelResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsBoxAccessLevelResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsBoxAccessLevelResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.AcsBoxAccessLevelSlimInfo AddAcsBoxAccessLevelResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAcsMultiDayScheduleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAcsMultiDayScheduleResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.AcsMultiDaySchedule AddAcsMultiDayScheduleResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddAlcoGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddAlcoGroupResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.AcsAlcoGroupSlimInfo AddAlcoGroupResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddDictionaryElementResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddDictionaryElementResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public DictionaryElementInfo AddDictionaryElementResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmailDistributionAddressResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmailDistributionAddressResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddEmailDistributionAddressResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeeGroupsToAlcoGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddEmployeeGroupsToAlcoGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddFavoriteFolderByWorplaceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddFavoriteFolderByWorplaceResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FavoriteFolderInfo AddFavoriteFolderByWorplaceResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddFavoriteFolderResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddFavoriteFolderResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FavoriteFolderInfo AddFavoriteFolderResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddFieldResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddFieldResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddFieldResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddFolderResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddFolderResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FolderInfo AddFolderResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddPhoneNumberResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddPhoneNumberResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddPhoneNumberResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddPhotoOrderResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddPhotoOrderResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddPhotoOrderResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddRootMapResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddRootMapResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.MapInfo AddRootMapResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkSchedulesToEmployeeGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkSchedulesToEmployeeGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkSchedulesToEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkSchedulesToEmployeeResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkZonesToEmployeeGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkZonesToEmployeeGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AddWorkZonesToEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AddWorkZonesToEmployeeResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Add_ISS_DriverEventPlaybackResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Add_ISS_DriverEventPlaybackResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Add_ISS_DriverResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Add_ISS_DriverResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ISS_Driver_SlimInfo Add_ISS_DriverResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Add_ISS_IIDKResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Add_ISS_IIDKResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ISS_IIDK_SlimInfo Add_ISS_IIDKResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Add_ISS_RecognitionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Add_ISS_RecognitionResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ISS_Recognition_SlimInfo Add_ISS_RecognitionResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AlcoGroupChangePriorityResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class AlcoGroupChangePriorityResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteFieldsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class DeleteFieldsResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeletePhotoFieldsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class DeletePhotoFieldsResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncidentArchiveReportResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetIncidentArchiveReportResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public byte[] GetIncidentArchiveReportResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncidentStatisticReportByWeekResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetIncidentStatisticReportByWeekResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public byte[] GetIncidentStatisticReportByWeekResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncidentStatisticReportResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetIncidentStatisticReportResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public byte[] GetIncidentStatisticReportResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeyKeeperSlotsStatusResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetKeyKeeperSlotsStatusResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.CabinetStatus GetKeyKeeperSlotsStatusResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeyLocationResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetKeyLocationResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.RoomKeyInfo GetKeyLocationResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSecureOSCamerasResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetSecureOSCamerasResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.ArrayOfKeyValueOfstringstringKeyValueOfstringstring[][] GetSecureOSCamerasResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ImportResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class ImportResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadKeyKeeperServiceConfigurationResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class LoadKeyKeeperServiceConfigurationResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.KeyKeeperControllerResult LoadKeyKeeperServiceConfigurationResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadNTechLabRecognitionServiceConfigurationResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class LoadNTechLabRecognitionServiceConfigurationResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.NTechLabRecognitionServiceResult LoadNTechLabRecognitionServiceConfigurationResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadPanasonicConfigurationResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class LoadPanasonicConfigurationResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.PanasonicCameraCollectionResult LoadPanasonicConfigurationResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="MoveFavoriteFolderByWorkplaceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class MoveFavoriteFolderByWorkplaceResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FavoriteFolderInfo MoveFavoriteFolderByWorkplaceResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="MoveFavoriteFolderResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class MoveFavoriteFolderResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FavoriteFolderInfo MoveFavoriteFolderResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="MoveFolderResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class MoveFolderResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FolderInfo MoveFolderResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="OpenKeyKeeperDoorAndTakeKeyResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class OpenKeyKeeperDoorAndTakeKeyResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.KeyKeeperCommandResult OpenKeyKeeperDoorAndTakeKeyResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveAcsBoxAccessLevelResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveAcsBoxAccessLevelResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveDectionaryElementResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveDectionaryElementResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmailAddressResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmailAddressResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmailDistributionAddressesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmailDistributionAddressesResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveISS_DriversResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveISS_DriversResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveISS_IIDKsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveISS_IIDKsResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveISS_RecognitionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveISS_RecognitionResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveIncidentTemplateResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveIncidentTemplateResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveIncidentsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveIncidentsResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemovePhoneNumbersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemovePhoneNumbersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkSchedulesFromEmployeeGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkSchedulesFromEmployeeGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkSchedulesFromEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkSchedulesFromEmployeeResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Remove_ISS_DriverEventPlaybackResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Remove_ISS_DriverEventPlaybackResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsBoxAccessElementsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsBoxAccessElementsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.TupleOfArrayOfAcsBoxAccessLevelElementSlimInfoArrayOfAcsBoxAccessLevelElementSlimInfoArrayOfAcsBoxAccessLevelElementSlimInfoZNgA9GgH SaveAcsBoxAccessElementsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsBoxAccessLevelResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsBoxAccessLevelResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsCustomDayResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsCustomDayResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsMultiDayScheduleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsMultiDayScheduleResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsWorkDayWithTransferResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsWorkDayWithTransferResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveDictionaryElementResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveDictionaryElementResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveEmailDistributionAddressResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveEmailDistributionAddressResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveEmployeePositionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveEmployeePositionResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFavoriteFolderResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveFavoriteFolderResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FavoriteFolderInfo SaveFavoriteFolderResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFieldResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveFieldResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFolderResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveFolderResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.FolderInfo SaveFolderResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveIncidentResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveIncidentResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveIncidentTemplateResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveIncidentTemplateResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SavePhoneNumberResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SavePhoneNumberResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SavePhotoOrderResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SavePhotoOrderResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveWorkplaceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveWorkplaceResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Save_ISS_DriverResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Save_ISS_DriverResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Save_ISS_IIDKResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Save_ISS_IIDKResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Save_ISS_RecognitionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class Save_ISS_RecognitionResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAccessLevelToFolderResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAccessLevelToFolderResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAccessPoint2CameraChainResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAccessPoint2CameraChainResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.AccessPoint2CameraChainResult SetAccessPoint2CameraChainResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalColorValueResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalColorValueResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalDoubleValueResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalDoubleValueResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalFieldsVlauesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalFieldsVlauesResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalIntValueResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalIntValueResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalListValueResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalListValueResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalStringValueResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalStringValueResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetBiometricPermissionsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetBiometricPermissionsResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetEmployeeGroupToFavoriteFolderResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetEmployeeGroupToFavoriteFolderResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetEmployees2AlcoGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetEmployees2AlcoGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetFilterTagsForResourceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetFilterTagsForResourceResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetMapImageResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetMapImageResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetPositionCodesToAlcoGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetPositionCodesToAlcoGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetTagsForResourceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetTagsForResourceResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateBasIpDriversResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class UpdateBasIpDriversResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public CalraTec.LDriverFullInfo[] UpdateBasIpDriversResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDriverFigureOnTheMapResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class UpdateDriverFigureOnTheMapResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ClearFaceXResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class ClearFaceXResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ClearPhotoStateResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class ClearPhotoStateResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteEmployeeTimetableResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class DeleteEmployeeTimetableResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ForceAssignAcsKeyForEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class ForceAssignAcsKeyForEmployeeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsKeyInfo ForceAssignAcsKeyForEmployeeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAccessPoint2CameraForAccessPointResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetAccessPoint2CameraForAccessPointResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AccessPoint2CameraChain[] GetAccessPoint2CameraForAccessPointResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeesForVehicleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetEmployeesForVehicleResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AttachedEmployeesForVehicle[] GetEmployeesForVehicleResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFilteredEmployeesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetFilteredEmployeesResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public EmployeesData GetFilteredEmployeesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVehicleForEmployeeIncludeRemovedEmployeesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetVehicleForEmployeeIncludeRemovedEmployeesResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsVehicle[] GetVehicleForEmployeeIncludeRemovedEmployeesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVehicleForEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetVehicleForEmployeeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsVehicle[] GetVehicleForEmployeeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetViolationPlanResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class GetViolationPlanResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public PlanModel[] GetViolationPlanResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LockAcsEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class LockAcsEmployeeResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="MoveEmployeesToGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class MoveEmployeesToGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="MoveVehiclesToGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class MoveVehiclesToGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveAccessLevelsFromEmployeeForceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveAccessLevelsFromEmployeeForceResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveAccessPoint2CameraChainResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveAccessPoint2CameraChainResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveAcsAccessLevelResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveAcsAccessLevelResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveCellResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveCellResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveDayTypesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveDayTypesResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveDriversFromReactionEventResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveDriversFromReactionEventResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveDriversFromReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveDriversFromReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeFromReactionActionByGroupsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeeFromReactionActionByGroupsResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeFromReactionEventByGroupsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeeFromReactionEventByGroupsResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeFromReportParametersByGroupsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeeFromReportParametersByGroupsResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeGroupsFromReactionEventResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeeGroupsFromReactionEventResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeGroupsFromReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeeGroupsFromReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeScheduleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeeScheduleResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeesFromReactionActionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeesFromReactionActionResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeesFromReactionEventResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeesFromReactionEventResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeesFromReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeesFromReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeesToSecurityGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveEmployeesToSecurityGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveLogMessageSubtypesFromReactionEventResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveLogMessageSubtypesFromReactionEventResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveLogMessageSubtypesFromReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveLogMessageSubtypesFromReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveReactionEventsResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveReactionEventsResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveSwitchedOffLogDriversFromWorkplaceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveSwitchedOffLogDriversFromWorkplaceResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveSwitchedOffLogMessageSubtypesFromWorkplaceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveSwitchedOffLogMessageSubtypesFromWorkplaceResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveUserGroupsFromUserResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveUserGroupsFromUserResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveUsersFromUserGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveUsersFromUserGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveVehicleTypesFromReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveVehicleTypesFromReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveVehiclesFromReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveVehiclesFromReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkSchedulesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkSchedulesResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkZoneFromEmployeeGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkZoneFromEmployeeGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkZoneFromEmployeeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkZoneFromEmployeeResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkZonesFromReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkZonesFromReportParametersResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveWorkZonesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class RemoveWorkZonesResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ReplaceAccessPointDriverResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class ReplaceAccessPointDriverResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsAccessPointSlimInfo ReplaceAccessPointDriverResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsAccessLevelResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsAccessLevelResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsAccessPointResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsAccessPointResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsDayScheduleForOwnerResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsDayScheduleForOwnerResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsDayScheduleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsDayScheduleResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsEmployeeGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsEmployeeGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsEmployeeGroupWithGroupTypeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsEmployeeGroupWithGroupTypeResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAcsVehicleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAcsVehicleResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveAlcoGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveAlcoGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveBranchResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveBranchResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveCardTypeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveCardTypeResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveDayTypeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveDayTypeResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveEmailAddressResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveEmailAddressResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveEmployeeTimtableResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveEmployeeTimtableResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFilterTagResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveFilterTagResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveMifareProfileResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveMifareProfileResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string[] SaveMifareProfileResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionEventCommonDataResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveReactionEventCommonDataResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionEventsFromDevicesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveReactionEventsFromDevicesResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionExecuteProgramActionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveReactionExecuteProgramActionResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveReactionResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionSendEmailActionResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveReactionSendEmailActionResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveReportResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveReportResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveTagResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveTagResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveUserGroupResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveUserGroupResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveUserPassFullResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveUserPassFullResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveUserPassResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveUserPassResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveUserResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveUserResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveWorkScheduleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveWorkScheduleResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveWorkTimtableResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveWorkTimtableResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveWorkZoneResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveWorkZoneResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveWorkZonesAccessPointResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SaveWorkZonesAccessPointResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAcsEmployeePhotoResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAcsEmployeePhotoResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetAdditionalDateTimeValueResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetAdditionalDateTimeValueResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetEmployeeFacesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetEmployeeFacesResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetEmployeeGroupToFavoriteFolderByWorkplaceResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetEmployeeGroupToFavoriteFolderByWorkplaceResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetOrganization2EmployeeChainResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetOrganization2EmployeeChainResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetOrganization2VehicleChainResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetOrganization2VehicleChainResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetPropertyValuesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetPropertyValuesResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetRemoteTerminalSettingsByWorkplaceModuleIdResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetRemoteTerminalSettingsByWorkplaceModuleIdResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetUidsKeysResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetUidsKeysResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetUserPassEditorResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetUserPassEditorResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string SetUserPassEditorResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetVariableResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetVariableResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetViolationPlanResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SetViolationPlanResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public bool SetViolationPlanResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SyncFaceXResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class SyncFaceXResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateAcsKeyEndTimeResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class UpdateAcsKeyEndTimeResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateEmployeeTimeTableResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class UpdateEmployeeTimeTableResponse
    {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateWorkTimeTableResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    public class UpdateWorkTimeTableResponse
    {
    }

    /// <summary>The answer's result, which the client reads and the generated message leaves out.</summary>
    public partial class AddDriverPropsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string AddDriverPropsResult;
    }
}
