#pragma warning disable 1591

namespace Macroscop.MiteNo.CalraTec {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IOperatorContract")]
    public interface IOperatorContract {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetDepartmentTree", ReplyAction="http://tempuri.org/IOperatorContract/GetDepartmentTreeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        GetDepartmentTreeResponse GetDepartmentTree(GetDepartmentTreeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetDepartmentTree", ReplyAction="http://tempuri.org/IOperatorContract/GetDepartmentTreeResponse")]
        System.Threading.Tasks.Task<GetDepartmentTreeResponse> GetDepartmentTreeAsync(GetDepartmentTreeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetDataForPeriodByDepartments", ReplyAction="http://tempuri.org/IOperatorContract/GetDataForPeriodByDepartmentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        GetDataForPeriodByDepartmentsResponse GetDataForPeriodByDepartments(GetDataForPeriodByDepartmentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetDataForPeriodByDepartments", ReplyAction="http://tempuri.org/IOperatorContract/GetDataForPeriodByDepartmentsResponse")]
        System.Threading.Tasks.Task<GetDataForPeriodByDepartmentsResponse> GetDataForPeriodByDepartmentsAsync(GetDataForPeriodByDepartmentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetDataForPeriodByDepartmentsDetail", ReplyAction="http://tempuri.org/IOperatorContract/GetDataForPeriodByDepartmentsDetailResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        GetDataForPeriodByDepartmentsDetailResponse GetDataForPeriodByDepartmentsDetail(GetDataForPeriodByDepartmentsDetailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetDataForPeriodByDepartmentsDetail", ReplyAction="http://tempuri.org/IOperatorContract/GetDataForPeriodByDepartmentsDetailResponse")]
        System.Threading.Tasks.Task<GetDataForPeriodByDepartmentsDetailResponse> GetDataForPeriodByDepartmentsDetailAsync(GetDataForPeriodByDepartmentsDetailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetIsPresentInWorkplace", ReplyAction="http://tempuri.org/IOperatorContract/GetIsPresentInWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        GetIsPresentInWorkplaceResponse GetIsPresentInWorkplace(GetIsPresentInWorkplaceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetIsPresentInWorkplace", ReplyAction="http://tempuri.org/IOperatorContract/GetIsPresentInWorkplaceResponse")]
        System.Threading.Tasks.Task<GetIsPresentInWorkplaceResponse> GetIsPresentInWorkplaceAsync(GetIsPresentInWorkplaceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetAbscenceInWorkplace", ReplyAction="http://tempuri.org/IOperatorContract/GetAbscenceInWorkplaceResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        GetAbscenceInWorkplaceResponse GetAbscenceInWorkplace(GetAbscenceInWorkplaceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetAbscenceInWorkplace", ReplyAction="http://tempuri.org/IOperatorContract/GetAbscenceInWorkplaceResponse")]
        System.Threading.Tasks.Task<GetAbscenceInWorkplaceResponse> GetAbscenceInWorkplaceAsync(GetAbscenceInWorkplaceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetDataForGraph", ReplyAction="http://tempuri.org/IOperatorContract/GetDataForGraphResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        GetDataForGraphResponse GetDataForGraph(GetDataForGraphRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetDataForGraph", ReplyAction="http://tempuri.org/IOperatorContract/GetDataForGraphResponse")]
        System.Threading.Tasks.Task<GetDataForGraphResponse> GetDataForGraphAsync(GetDataForGraphRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetProblemDates", ReplyAction="http://tempuri.org/IOperatorContract/GetProblemDatesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        GetProblemDatesResponse GetProblemDates(GetProblemDatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetProblemDates", ReplyAction="http://tempuri.org/IOperatorContract/GetProblemDatesResponse")]
        System.Threading.Tasks.Task<GetProblemDatesResponse> GetProblemDatesAsync(GetProblemDatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetSystematicViolation", ReplyAction="http://tempuri.org/IOperatorContract/GetSystematicViolationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        double GetSystematicViolation(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetSystematicViolation", ReplyAction="http://tempuri.org/IOperatorContract/GetSystematicViolationResponse")]
        System.Threading.Tasks.Task<double> GetSystematicViolationAsync(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetSystematicViolationByLogin", ReplyAction="http://tempuri.org/IOperatorContract/GetSystematicViolationByLoginResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        GetSystematicViolationByLoginResponse GetSystematicViolationByLogin(GetSystematicViolationByLoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetSystematicViolationByLogin", ReplyAction="http://tempuri.org/IOperatorContract/GetSystematicViolationByLoginResponse")]
        System.Threading.Tasks.Task<GetSystematicViolationByLoginResponse> GetSystematicViolationByLoginAsync(GetSystematicViolationByLoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/SaveSystematicViolation", ReplyAction="http://tempuri.org/IOperatorContract/SaveSystematicViolationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        int SaveSystematicViolation(string userId, double percentValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/SaveSystematicViolation", ReplyAction="http://tempuri.org/IOperatorContract/SaveSystematicViolationResponse")]
        System.Threading.Tasks.Task<int> SaveSystematicViolationAsync(string userId, double percentValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/SaveSystematicViolationByLogin", ReplyAction="http://tempuri.org/IOperatorContract/SaveSystematicViolationByLoginResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        SaveSystematicViolationByLoginResponse SaveSystematicViolationByLogin(SaveSystematicViolationByLoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/SaveSystematicViolationByLogin", ReplyAction="http://tempuri.org/IOperatorContract/SaveSystematicViolationByLoginResponse")]
        System.Threading.Tasks.Task<SaveSystematicViolationByLoginResponse> SaveSystematicViolationByLoginAsync(SaveSystematicViolationByLoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetListOfViolations", ReplyAction="http://tempuri.org/IOperatorContract/GetListOfViolationsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        GetListOfViolationsResponse GetListOfViolations(GetListOfViolationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetListOfViolations", ReplyAction="http://tempuri.org/IOperatorContract/GetListOfViolationsResponse")]
        System.Threading.Tasks.Task<GetListOfViolationsResponse> GetListOfViolationsAsync(GetListOfViolationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetListOfViolationsByLogin", ReplyAction="http://tempuri.org/IOperatorContract/GetListOfViolationsByLoginResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        GetListOfViolationsByLoginResponse GetListOfViolationsByLogin(GetListOfViolationsByLoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetListOfViolationsByLogin", ReplyAction="http://tempuri.org/IOperatorContract/GetListOfViolationsByLoginResponse")]
        System.Threading.Tasks.Task<GetListOfViolationsByLoginResponse> GetListOfViolationsByLoginAsync(GetListOfViolationsByLoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetPhoto", ReplyAction="http://tempuri.org/IOperatorContract/GetPhotoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        GetPhotoResponse GetPhoto(GetPhotoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperatorContract/GetPhoto", ReplyAction="http://tempuri.org/IOperatorContract/GetPhotoResponse")]
        System.Threading.Tasks.Task<GetPhotoResponse> GetPhotoAsync(GetPhotoRequest request);
    }
}

#pragma warning restore 1591
