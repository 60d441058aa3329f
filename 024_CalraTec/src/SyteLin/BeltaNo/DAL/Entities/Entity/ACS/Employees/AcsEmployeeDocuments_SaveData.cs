namespace SyteLin.BeltaNo.DAL.Entities.Entity.ACS.Employees {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AcsEmployeeDocumentsSaveData", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ACS" +
        ".Employees")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.ACS.Employees.AcsEmployeeDocumentsData))]
    public class AcsEmployeeDocumentsSaveData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Nullable<System.DateTime> DriverDateOfBirthField;
        
        private System.Nullable<System.DateTime> DriverDateOfExpiryField;
        
        private System.Nullable<System.DateTime> DriverDateOfIssueField;
        
        private string DriverFirstNameField;
        
        private string DriverLastNameField;
        
        private string DriverMiddleNameField;
        
        private string DriverNumberField;
        
        private string DriverPlaceOfBirthField;
        
        private string DriverSeriesField;
        
        private string ForeignPassportCodeOfIssuingStateField;
        
        private System.Nullable<System.DateTime> ForeignPassportDateOfBirthField;
        
        private System.Nullable<System.DateTime> ForeignPassportDateOfExpiryField;
        
        private string ForeignPassportFirstNameField;
        
        private string ForeignPassportLastNameField;
        
        private string ForeignPassportMRZField;
        
        private string ForeignPassportMiddleNameField;
        
        private string ForeignPassportNationalityField;
        
        private string ForeignPassportNumberField;
        
        private string ForeignPassportPersonalCodeField;
        
        private string ForeignPassportSexField;
        
        private System.Nullable<System.DateTime> PassportDateOfBirthField;
        
        private System.Nullable<System.DateTime> PassportDateOfIssueField;
        
        private string PassportDepartmentCodeField;
        
        private string PassportFirstNameField;
        
        private string PassportIssueField;
        
        private string PassportLastNameField;
        
        private string PassportMiddleNameField;
        
        private string PassportNumberField;
        
        private string PassportPlaceOfBirthField;
        
        private string PassportRegistrationAddressField;
        
        private string PassportSeriesField;
        
        private string PassportSexField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DriverDateOfBirth {
            get {
                return this.DriverDateOfBirthField;
            }
            set {
                this.DriverDateOfBirthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DriverDateOfExpiry {
            get {
                return this.DriverDateOfExpiryField;
            }
            set {
                this.DriverDateOfExpiryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DriverDateOfIssue {
            get {
                return this.DriverDateOfIssueField;
            }
            set {
                this.DriverDateOfIssueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DriverFirstName {
            get {
                return this.DriverFirstNameField;
            }
            set {
                this.DriverFirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DriverLastName {
            get {
                return this.DriverLastNameField;
            }
            set {
                this.DriverLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DriverMiddleName {
            get {
                return this.DriverMiddleNameField;
            }
            set {
                this.DriverMiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DriverNumber {
            get {
                return this.DriverNumberField;
            }
            set {
                this.DriverNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DriverPlaceOfBirth {
            get {
                return this.DriverPlaceOfBirthField;
            }
            set {
                this.DriverPlaceOfBirthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DriverSeries {
            get {
                return this.DriverSeriesField;
            }
            set {
                this.DriverSeriesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForeignPassportCodeOfIssuingState {
            get {
                return this.ForeignPassportCodeOfIssuingStateField;
            }
            set {
                this.ForeignPassportCodeOfIssuingStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ForeignPassportDateOfBirth {
            get {
                return this.ForeignPassportDateOfBirthField;
            }
            set {
                this.ForeignPassportDateOfBirthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ForeignPassportDateOfExpiry {
            get {
                return this.ForeignPassportDateOfExpiryField;
            }
            set {
                this.ForeignPassportDateOfExpiryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForeignPassportFirstName {
            get {
                return this.ForeignPassportFirstNameField;
            }
            set {
                this.ForeignPassportFirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForeignPassportLastName {
            get {
                return this.ForeignPassportLastNameField;
            }
            set {
                this.ForeignPassportLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForeignPassportMRZ {
            get {
                return this.ForeignPassportMRZField;
            }
            set {
                this.ForeignPassportMRZField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForeignPassportMiddleName {
            get {
                return this.ForeignPassportMiddleNameField;
            }
            set {
                this.ForeignPassportMiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForeignPassportNationality {
            get {
                return this.ForeignPassportNationalityField;
            }
            set {
                this.ForeignPassportNationalityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForeignPassportNumber {
            get {
                return this.ForeignPassportNumberField;
            }
            set {
                this.ForeignPassportNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForeignPassportPersonalCode {
            get {
                return this.ForeignPassportPersonalCodeField;
            }
            set {
                this.ForeignPassportPersonalCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForeignPassportSex {
            get {
                return this.ForeignPassportSexField;
            }
            set {
                this.ForeignPassportSexField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PassportDateOfBirth {
            get {
                return this.PassportDateOfBirthField;
            }
            set {
                this.PassportDateOfBirthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PassportDateOfIssue {
            get {
                return this.PassportDateOfIssueField;
            }
            set {
                this.PassportDateOfIssueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PassportDepartmentCode {
            get {
                return this.PassportDepartmentCodeField;
            }
            set {
                this.PassportDepartmentCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PassportFirstName {
            get {
                return this.PassportFirstNameField;
            }
            set {
                this.PassportFirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PassportIssue {
            get {
                return this.PassportIssueField;
            }
            set {
                this.PassportIssueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PassportLastName {
            get {
                return this.PassportLastNameField;
            }
            set {
                this.PassportLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PassportMiddleName {
            get {
                return this.PassportMiddleNameField;
            }
            set {
                this.PassportMiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PassportNumber {
            get {
                return this.PassportNumberField;
            }
            set {
                this.PassportNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PassportPlaceOfBirth {
            get {
                return this.PassportPlaceOfBirthField;
            }
            set {
                this.PassportPlaceOfBirthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PassportRegistrationAddress {
            get {
                return this.PassportRegistrationAddressField;
            }
            set {
                this.PassportRegistrationAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PassportSeries {
            get {
                return this.PassportSeriesField;
            }
            set {
                this.PassportSeriesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PassportSex {
            get {
                return this.PassportSexField;
            }
            set {
                this.PassportSexField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AcsEmployeeDocumentsData", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ACS" +
        ".Employees")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class AcsEmployeeDocumentsData : SyteLin.BeltaNo.DAL.Entities.Entity.ACS.Employees.AcsEmployeeDocumentsSaveData {
        
        private System.Guid IDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
    }
}
