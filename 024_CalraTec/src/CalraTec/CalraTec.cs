namespace CalraTec
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUidsKeysResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetUidsKeysResponse
    {
        [field: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [field: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.En" +
            "tity.Mifare")]
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public UidKeyInfo[] GetUidsKeysResult;
        
        public GetUidsKeysResponse()
        {
        }
        
        public GetUidsKeysResponse(CalraTec.UidKeyInfo[] GetUidsKeysResult)
        {
            this.GetUidsKeysResult = GetUidsKeysResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeyByUid", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetKeyByUidRequest
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [field: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string uid;
        
        public GetKeyByUidRequest()
        {
        }
        
        public GetKeyByUidRequest(string uid)
        {
            this.uid = uid;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeyByUidResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetKeyByUidResponse
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [field: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UidKeyInfo GetKeyByUidResult;
        
        public GetKeyByUidResponse()
        {
        }
        
        public GetKeyByUidResponse(CalraTec.UidKeyInfo GetKeyByUidResult)
        {
            this.GetKeyByUidResult = GetKeyByUidResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMifareProfilesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetMifareProfilesResponse
    {
        [field: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [field: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.En" +
            "tity.Mifare")]
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public MifareProfileInfo[] GetMifareProfilesResult;
        
        public GetMifareProfilesResponse()
        {
        }
        
        public GetMifareProfilesResponse(CalraTec.MifareProfileInfo[] GetMifareProfilesResult)
        {
            this.GetMifareProfilesResult = GetMifareProfilesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMifareProfilesFullInfo", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetMifareProfilesFullInfoRequest
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;
        
        public GetMifareProfilesFullInfoRequest()
        {
        }
        
        public GetMifareProfilesFullInfoRequest(string id)
        {
            this.id = id;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetScreenLayoutForWorkplaceModule", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetScreenLayoutForWorkplaceModuleRequest
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string moduleId;
        
        public GetScreenLayoutForWorkplaceModuleRequest()
        {
        }
        
        public GetScreenLayoutForWorkplaceModuleRequest(string moduleId)
        {
            this.moduleId = moduleId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetScreenLayoutForWorkplaceModuleResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetScreenLayoutForWorkplaceModuleResponse
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [field: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ScreenLayoutInfo GetScreenLayoutForWorkplaceModuleResult;
        
        public GetScreenLayoutForWorkplaceModuleResponse()
        {
        }
        
        public GetScreenLayoutForWorkplaceModuleResponse(CalraTec.ScreenLayoutInfo GetScreenLayoutForWorkplaceModuleResult)
        {
            this.GetScreenLayoutForWorkplaceModuleResult = GetScreenLayoutForWorkplaceModuleResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetScreenCellPhotoIdentificationContentResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetScreenCellPhotoIdentificationContentResponse
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [field: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CellContentFotoIdentificationInfo GetScreenCellPhotoIdentificationContentResult;
        
        public GetScreenCellPhotoIdentificationContentResponse()
        {
        }
        
        public GetScreenCellPhotoIdentificationContentResponse(CalraTec.CellContentFotoIdentificationInfo GetScreenCellPhotoIdentificationContentResult)
        {
            this.GetScreenCellPhotoIdentificationContentResult = GetScreenCellPhotoIdentificationContentResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetScreenCellCameraContentResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetScreenCellCameraContentResponse
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        [field: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CellContentCameraInfo GetScreenCellCameraContentResult;
        
        public GetScreenCellCameraContentResponse()
        {
        }
        
        public GetScreenCellCameraContentResponse(CalraTec.CellContentCameraInfo GetScreenCellCameraContentResult)
        {
            this.GetScreenCellCameraContentResult = GetScreenCellCameraContentResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBranorelCameraDrivers", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetBranorelCameraDriversRequest
    {
        
        public GetBranorelCameraDriversRequest()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBranorelCameraDriversResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetBranorelCameraDriversResponse
    {
        [field: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [field: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.En" +
            "tity.IvidionCamera")]
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public BranorelCameraDriverInfo[] GetBranorelCameraDriversResult;
        
        public GetBranorelCameraDriversResponse()
        {
        }
        
        public GetBranorelCameraDriversResponse(CalraTec.BranorelCameraDriverInfo[] GetBranorelCameraDriversResult)
        {
            this.GetBranorelCameraDriversResult = GetBranorelCameraDriversResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPhotoidentificationPersonalData", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPhotoidentificationPersonalDataRequest
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string cellId;
        
        public GetPhotoidentificationPersonalDataRequest()
        {
        }
        
        public GetPhotoidentificationPersonalDataRequest(string cellId)
        {
            this.cellId = cellId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPhotoidentificationPersonalDataResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPhotoidentificationPersonalDataResponse
    {
        [field: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [field: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.En" +
            "tity.ScreenLayout.CellContent.PhotoIdentification")]
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public PhotoidentificationPersonalData[] GetPhotoidentificationPersonalDataResult;
        
        public GetPhotoidentificationPersonalDataResponse()
        {
        }
        
        public GetPhotoidentificationPersonalDataResponse(CalraTec.PhotoidentificationPersonalData[] GetPhotoidentificationPersonalDataResult)
        {
            this.GetPhotoidentificationPersonalDataResult = GetPhotoidentificationPersonalDataResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmailAddresses", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetEmailAddressesRequest
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public EmailAddressOwner owner;
        
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string ownerId;
        
        public GetEmailAddressesRequest()
        {
        }
        
        public GetEmailAddressesRequest(CalraTec.EmailAddressOwner owner, string ownerId)
        {
            this.owner = owner;
            this.ownerId = ownerId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmailAddressesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetEmailAddressesResponse
    {
        [field: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [field: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.En" +
            "tity.ContactInformation")]
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public EmailAddressInfo[] GetEmailAddressesResult;
        
        public GetEmailAddressesResponse()
        {
        }
        
        public GetEmailAddressesResponse(CalraTec.EmailAddressInfo[] GetEmailAddressesResult)
        {
            this.GetEmailAddressesResult = GetEmailAddressesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmailAddressesIncludeRemovedEmployees", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetEmailAddressesIncludeRemovedEmployeesRequest
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public EmailAddressOwner owner;
        
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string ownerId;
        
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public bool includeRemovedEmployees;
        
        public GetEmailAddressesIncludeRemovedEmployeesRequest()
        {
        }
        
        public GetEmailAddressesIncludeRemovedEmployeesRequest(CalraTec.EmailAddressOwner owner, string ownerId, bool includeRemovedEmployees)
        {
            this.owner = owner;
            this.ownerId = ownerId;
            this.includeRemovedEmployees = includeRemovedEmployees;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPhoneNumbers", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPhoneNumbersRequest
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public PhoneNumberOwner owner;
        
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string ownerId;
        
        public GetPhoneNumbersRequest()
        {
        }
        
        public GetPhoneNumbersRequest(CalraTec.PhoneNumberOwner owner, string ownerId)
        {
            this.owner = owner;
            this.ownerId = ownerId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPhoneNumbersResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPhoneNumbersResponse
    {
        [field: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [field: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.En" +
            "tity.ContactInformation")]
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public PhoneNumberInfo[] GetPhoneNumbersResult;
        
        public GetPhoneNumbersResponse()
        {
        }
        
        public GetPhoneNumbersResponse(CalraTec.PhoneNumberInfo[] GetPhoneNumbersResult)
        {
            this.GetPhoneNumbersResult = GetPhoneNumbersResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPhoneNumbersIncludeRemovedEmployees", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetPhoneNumbersIncludeRemovedEmployeesRequest
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public PhoneNumberOwner owner;
        
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string ownerId;
        
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=2)]
        public bool includeRemovedEmployees;
        
        public GetPhoneNumbersIncludeRemovedEmployeesRequest()
        {
        }
        
        public GetPhoneNumbersIncludeRemovedEmployeesRequest(CalraTec.PhoneNumberOwner owner, string ownerId, bool includeRemovedEmployees)
        {
            this.owner = owner;
            this.ownerId = ownerId;
            this.includeRemovedEmployees = includeRemovedEmployees;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeeSchedules", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetEmployeeSchedulesRequest
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        
        public GetEmployeeSchedulesRequest()
        {
        }
        
        public GetEmployeeSchedulesRequest(string employeeId)
        {
            this.employeeId = employeeId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeeSchedulesResponse", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetEmployeeSchedulesResponse
    {
        [field: System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [field: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.En" +
            "tity.ACS.Employees")]
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public AcsEmployeeSchedule[] GetEmployeeSchedulesResult;
        
        public GetEmployeeSchedulesResponse()
        {
        }
        
        public GetEmployeeSchedulesResponse(CalraTec.AcsEmployeeSchedule[] GetEmployeeSchedulesResult)
        {
            this.GetEmployeeSchedulesResult = GetEmployeeSchedulesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEmployeeSchedulesIncludeRemovedEmployees", WrapperNamespace="http://www.rusguardsecurity.ru", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetEmployeeSchedulesIncludeRemovedEmployeesRequest
    {
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string employeeId;
        
        [field: System.ServiceModel.MessageBodyMemberAttribute (Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public bool includeRemovedEmployees;
        
        public GetEmployeeSchedulesIncludeRemovedEmployeesRequest()
        {
        }
        
        public GetEmployeeSchedulesIncludeRemovedEmployeesRequest(string employeeId, bool includeRemovedEmployees)
        {
            this.employeeId = employeeId;
            this.includeRemovedEmployees = includeRemovedEmployees;
        }
    }
}
