using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace ru.rusguard {
    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [Serializable]
    public class SearchCondition {
        private string addFieldField;

        private string additionalFieldIDField;

        private string alcoGroupIDField;

        private AssignmentFilter assignmentFilterField;

        private bool assignmentFilterFieldSpecified;

        private DateTime? birthdayField;

        private bool birthdayFieldSpecified;

        private EmployeeSortedColumn currentSortField;

        private bool currentSortFieldSpecified;

        private string emailField;

        private EmployeeAssignmentType employeeAssignmentTypeField;

        private bool employeeAssignmentTypeFieldSpecified;

        private string firstNameField;

        private string groupIDField;

        private bool isFullMatchField;

        private bool isFullMatchFieldSpecified;

        private bool isGlobalSearchField;

        private bool isGlobalSearchFieldSpecified;

        private string keyDescriptionField;

        private long? keyNumberField;

        private bool keyNumberFieldSpecified;

        private string lastNameField;

        private string passportNumberField;

        private string phoneField;

        private SearchWay searchWayField;

        private bool searchWayFieldSpecified;

        private string secondNameField;

        private SortOrder sortOrderField;

        private bool sortOrderFieldSpecified;

        private int? tableNumberField;

        private bool tableNumberFieldSpecified;

        [XmlElement(IsNullable = true, Order = 0)]
        public string AddField {
            get {
                return addFieldField;
            }

            set {
                addFieldField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string AdditionalFieldID {
            get {
                return additionalFieldIDField;
            }

            set {
                additionalFieldIDField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string AlcoGroupID {
            get {
                return alcoGroupIDField;
            }

            set {
                alcoGroupIDField = value;
            }
        }

        [XmlElement(Order = 3)]
        public AssignmentFilter AssignmentFilter {
            get {
                return assignmentFilterField;
            }

            set {
                assignmentFilterField = value;
            }
        }

        [XmlIgnore]
        public bool AssignmentFilterSpecified {
            get {
                return assignmentFilterFieldSpecified;
            }

            set {
                assignmentFilterFieldSpecified = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 4)]
        public DateTime? Birthday {
            get {
                return birthdayField;
            }

            set {
                birthdayField = value;
            }
        }

        [XmlIgnore]
        public bool BirthdaySpecified {
            get {
                return birthdayFieldSpecified;
            }

            set {
                birthdayFieldSpecified = value;
            }
        }

        [XmlElement(Order = 5)]
        public EmployeeSortedColumn CurrentSort {
            get {
                return currentSortField;
            }

            set {
                currentSortField = value;
            }
        }

        [XmlIgnore]
        public bool CurrentSortSpecified {
            get {
                return currentSortFieldSpecified;
            }

            set {
                currentSortFieldSpecified = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 6)]
        public string Email {
            get {
                return emailField;
            }

            set {
                emailField = value;
            }
        }

        [XmlElement(Order = 7)]
        public EmployeeAssignmentType EmployeeAssignmentType {
            get {
                return employeeAssignmentTypeField;
            }

            set {
                employeeAssignmentTypeField = value;
            }
        }

        [XmlIgnore]
        public bool EmployeeAssignmentTypeSpecified {
            get {
                return employeeAssignmentTypeFieldSpecified;
            }

            set {
                employeeAssignmentTypeFieldSpecified = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 8)]
        public string FirstName {
            get {
                return firstNameField;
            }

            set {
                firstNameField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 9)]
        public string GroupID {
            get {
                return groupIDField;
            }

            set {
                groupIDField = value;
            }
        }

        [XmlElement(Order = 10)]
        public bool IsFullMatch {
            get {
                return isFullMatchField;
            }

            set {
                isFullMatchField = value;
            }
        }

        [XmlIgnore]
        public bool IsFullMatchSpecified {
            get {
                return isFullMatchFieldSpecified;
            }

            set {
                isFullMatchFieldSpecified = value;
            }
        }

        [XmlElement(Order = 11)]
        public bool IsGlobalSearch {
            get {
                return isGlobalSearchField;
            }

            set {
                isGlobalSearchField = value;
            }
        }

        [XmlIgnore]
        public bool IsGlobalSearchSpecified {
            get {
                return isGlobalSearchFieldSpecified;
            }

            set {
                isGlobalSearchFieldSpecified = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 12)]
        public string KeyDescription {
            get {
                return keyDescriptionField;
            }

            set {
                keyDescriptionField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 13)]
        public long? KeyNumber {
            get {
                return keyNumberField;
            }

            set {
                keyNumberField = value;
            }
        }

        [XmlIgnore]
        public bool KeyNumberSpecified {
            get {
                return keyNumberFieldSpecified;
            }

            set {
                keyNumberFieldSpecified = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 14)]
        public string LastName {
            get {
                return lastNameField;
            }

            set {
                lastNameField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 15)]
        public string PassportNumber {
            get {
                return passportNumberField;
            }

            set {
                passportNumberField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 16)]
        public string Phone {
            get {
                return phoneField;
            }

            set {
                phoneField = value;
            }
        }

        [XmlElement(Order = 17)]
        public SearchWay SearchWay {
            get {
                return searchWayField;
            }

            set {
                searchWayField = value;
            }
        }

        [XmlIgnore]
        public bool SearchWaySpecified {
            get {
                return searchWayFieldSpecified;
            }

            set {
                searchWayFieldSpecified = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 18)]
        public string SecondName {
            get {
                return secondNameField;
            }

            set {
                secondNameField = value;
            }
        }

        [XmlElement(Order = 19)]
        public SortOrder SortOrder {
            get {
                return sortOrderField;
            }

            set {
                sortOrderField = value;
            }
        }

        [XmlIgnore]
        public bool SortOrderSpecified {
            get {
                return sortOrderFieldSpecified;
            }

            set {
                sortOrderFieldSpecified = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 20)]
        public int? TableNumber {
            get {
                return tableNumberField;
            }

            set {
                tableNumberField = value;
            }
        }

        [XmlIgnore]
        public bool TableNumberSpecified {
            get {
                return tableNumberFieldSpecified;
            }

            set {
                tableNumberFieldSpecified = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [Serializable]
    public class EmployeeModificationInfo {
        private string idField;

        private bool isRemovedField;

        private bool isRemovedFieldSpecified;

        private DateTime modificationDateTimeField;

        private bool modificationDateTimeFieldSpecified;

        [XmlElement(Order = 0)]
        public string ID {
            get {
                return idField;
            }

            set {
                idField = value;
            }
        }

        [XmlElement(Order = 1)]
        public bool IsRemoved {
            get {
                return isRemovedField;
            }

            set {
                isRemovedField = value;
            }
        }

        [XmlIgnore]
        public bool IsRemovedSpecified {
            get {
                return isRemovedFieldSpecified;
            }

            set {
                isRemovedFieldSpecified = value;
            }
        }

        [XmlElement(Order = 2)]
        public DateTime ModificationDateTime {
            get {
                return modificationDateTimeField;
            }

            set {
                modificationDateTimeField = value;
            }
        }

        [XmlIgnore]
        public bool ModificationDateTimeSpecified {
            get {
                return modificationDateTimeFieldSpecified;
            }

            set {
                modificationDateTimeFieldSpecified = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [Serializable]
    public class EmployeeShortInfo {
        private string employeeGroupField;

        private string employeeGroupIDField;

        private string fIOField;

        private string idField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string EmployeeGroup {
            get {
                return employeeGroupField;
            }

            set {
                employeeGroupField = value;
            }
        }

        [XmlElement(Order = 1)]
        public string EmployeeGroupID {
            get {
                return employeeGroupIDField;
            }

            set {
                employeeGroupIDField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string FIO {
            get {
                return fIOField;
            }

            set {
                fIOField = value;
            }
        }

        [XmlElement(Order = 3)]
        public string ID {
            get {
                return idField;
            }

            set {
                idField = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [Serializable]
    public class AscEmployeePhotoModificationDateTimeInfo {
        private DateTime modificationDateTimeField;

        private bool modificationDateTimeFieldSpecified;

        private int photoNumberField;

        private bool photoNumberFieldSpecified;

        [XmlElement(Order = 0)]
        public DateTime ModificationDateTime {
            get {
                return modificationDateTimeField;
            }

            set {
                modificationDateTimeField = value;
            }
        }

        [XmlIgnore]
        public bool ModificationDateTimeSpecified {
            get {
                return modificationDateTimeFieldSpecified;
            }

            set {
                modificationDateTimeFieldSpecified = value;
            }
        }

        [XmlElement(Order = 1)]
        public int PhotoNumber {
            get {
                return photoNumberField;
            }

            set {
                photoNumberField = value;
            }
        }

        [XmlIgnore]
        public bool PhotoNumberSpecified {
            get {
                return photoNumberFieldSpecified;
            }

            set {
                photoNumberFieldSpecified = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [Serializable]
    public class AcsEmployeePhotosInfo {
        private string firstNameField;

        private string idField;

        private bool isRemovedField;

        private bool isRemovedFieldSpecified;

        private string lastNameField;

        private AscEmployeePhotoModificationDateTimeInfo[] photosField;

        private string secondNameField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string FirstName {
            get {
                return firstNameField;
            }

            set {
                firstNameField = value;
            }
        }

        [XmlElement(Order = 1)]
        public string Id {
            get {
                return idField;
            }

            set {
                idField = value;
            }
        }

        [XmlElement(Order = 2)]
        public bool IsRemoved {
            get {
                return isRemovedField;
            }

            set {
                isRemovedField = value;
            }
        }

        [XmlIgnore]
        public bool IsRemovedSpecified {
            get {
                return isRemovedFieldSpecified;
            }

            set {
                isRemovedFieldSpecified = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public string LastName {
            get {
                return lastNameField;
            }

            set {
                lastNameField = value;
            }
        }

        [XmlArray(IsNullable = true, Order = 4)]
        public AscEmployeePhotoModificationDateTimeInfo[] Photos {
            get {
                return photosField;
            }

            set {
                photosField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 5)]
        public string SecondName {
            get {
                return secondNameField;
            }

            set {
                secondNameField = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [Serializable]
    public class EmployeeViewFieldMetadata {
        private SqlDbType fieldDBTypeField;

        private bool fieldDBTypeFieldSpecified;

        private string fieldNameField;

        private string fieldTypeField;

        [XmlElement(Order = 0)]
        public SqlDbType FieldDBType {
            get {
                return fieldDBTypeField;
            }

            set {
                fieldDBTypeField = value;
            }
        }

        [XmlIgnore]
        public bool FieldDBTypeSpecified {
            get {
                return fieldDBTypeFieldSpecified;
            }

            set {
                fieldDBTypeFieldSpecified = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string FieldName {
            get {
                return fieldNameField;
            }

            set {
                fieldNameField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string FieldType {
            get {
                return fieldTypeField;
            }

            set {
                fieldTypeField = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [Serializable]
    public class EmployeeInfo {
        private string employeeIDField;

        private VariableInfo[] fieldsField;

        private byte[] photoField;

        [XmlElement(Order = 0)]
        public string EmployeeID {
            get {
                return employeeIDField;
            }

            set {
                employeeIDField = value;
            }
        }

        [XmlArray(IsNullable = true, Order = 1)]
        [XmlArrayItem(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
        public VariableInfo[] Fields {
            get {
                return fieldsField;
            }

            set {
                fieldsField = value;
            }
        }

        [XmlElement(DataType = "base64Binary", IsNullable = true, Order = 2)]
        public byte[] Photo {
            get {
                return photoField;
            }

            set {
                photoField = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
    [Serializable]
    public class VariableInfo {
        private string nameField;

        private string valueField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string Name {
            get {
                return nameField;
            }

            set {
                nameField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string Value {
            get {
                return valueField;
            }

            set {
                valueField = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlInclude(typeof(AcsEmployeeFaceVectorSaveData))]
    [XmlInclude(typeof(AcsEmployeeFaceVectorFull))]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [Serializable]
    public class AcsEmployeeFaceVector {
        private string employeeIDField;

        private string idField;

        private string nameField;

        private string sourceNameField;

        private string sourcePathField;

        private FaceSourceType sourceTypeField;

        private bool sourceTypeFieldSpecified;

        [XmlElement(Order = 0)]
        public string EmployeeID {
            get {
                return employeeIDField;
            }

            set {
                employeeIDField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string ID {
            get {
                return idField;
            }

            set {
                idField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string Name {
            get {
                return nameField;
            }

            set {
                nameField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public string SourceName {
            get {
                return sourceNameField;
            }

            set {
                sourceNameField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 4)]
        public string SourcePath {
            get {
                return sourcePathField;
            }

            set {
                sourcePathField = value;
            }
        }

        [XmlElement(Order = 5)]
        public FaceSourceType SourceType {
            get {
                return sourceTypeField;
            }

            set {
                sourceTypeField = value;
            }
        }

        [XmlIgnore]
        public bool SourceTypeSpecified {
            get {
                return sourceTypeFieldSpecified;
            }

            set {
                sourceTypeFieldSpecified = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlInclude(typeof(AcsEmployeeFaceVectorSaveData))]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [Serializable]
    public class AcsEmployeeFaceVectorFull : AcsEmployeeFaceVector {
        private byte[] faceVectorField;

        private byte[] imageField;

        private string infoField;

        [XmlElement(DataType = "base64Binary", IsNullable = true, Order = 0)]
        public byte[] FaceVector {
            get {
                return faceVectorField;
            }

            set {
                faceVectorField = value;
            }
        }

        [XmlElement(DataType = "base64Binary", IsNullable = true, Order = 1)]
        public byte[] Image {
            get {
                return imageField;
            }

            set {
                imageField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public string Info {
            get {
                return infoField;
            }

            set {
                infoField = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [Serializable]
    public class AcsEmployeeFaceVectorSaveData : AcsEmployeeFaceVectorFull {
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [Serializable]
    public class EmployeesInfoData2 {
        private long countField;

        private bool countFieldSpecified;

        private AcsEmployeeInfo[] employeesField;

        private int pageNumberField;

        private bool pageNumberFieldSpecified;

        [XmlElement(Order = 0)]
        public long Count {
            get {
                return countField;
            }

            set {
                countField = value;
            }
        }

        [XmlIgnore]
        public bool CountSpecified {
            get {
                return countFieldSpecified;
            }

            set {
                countFieldSpecified = value;
            }
        }

        [XmlArray(IsNullable = true, Order = 1)]
        public AcsEmployeeInfo[] Employees {
            get {
                return employeesField;
            }

            set {
                employeesField = value;
            }
        }

        [XmlElement(Order = 2)]
        public int PageNumber {
            get {
                return pageNumberField;
            }

            set {
                pageNumberField = value;
            }
        }

        [XmlIgnore]
        public bool PageNumberSpecified {
            get {
                return pageNumberFieldSpecified;
            }

            set {
                pageNumberFieldSpecified = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS")]
    [Serializable]
    public class LEmployeePositionsData {
        private long countField;

        private bool countFieldSpecified;

        private LEmployeePositionInfo[] userPositionsField;

        [XmlElement(Order = 0)]
        public long Count {
            get {
                return countField;
            }

            set {
                countField = value;
            }
        }

        [XmlIgnore]
        public bool CountSpecified {
            get {
                return countFieldSpecified;
            }

            set {
                countFieldSpecified = value;
            }
        }

        [XmlArray(IsNullable = true, Order = 1)]
        public LEmployeePositionInfo[] UserPositions {
            get {
                return userPositionsField;
            }

            set {
                userPositionsField = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.CardType")]
    [Serializable]
    public class CardTypesInfoData {
        private CardTypeInfo[] cardTypesField;

        private long countField;

        private bool countFieldSpecified;

        [XmlArray(IsNullable = true, Order = 0)]
        public CardTypeInfo[] CardTypes {
            get {
                return cardTypesField;
            }

            set {
                cardTypesField = value;
            }
        }

        [XmlElement(Order = 1)]
        public long Count {
            get {
                return countField;
            }

            set {
                countField = value;
            }
        }

        [XmlIgnore]
        public bool CountSpecified {
            get {
                return countFieldSpecified;
            }

            set {
                countFieldSpecified = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.CardType")]
    [Serializable]
    public class CardTypeInfo : CardTypeSaveInfo {
        private string idField;

        [XmlElement(Order = 0)]
        public string ID {
            get {
                return idField;
            }

            set {
                idField = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlInclude(typeof(CardTypeInfo))]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.CardType")]
    [Serializable]
    public class CardTypeSaveInfo {
        private string commentField;

        private string nameField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string Comment {
            get {
                return commentField;
            }

            set {
                commentField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string Name {
            get {
                return nameField;
            }

            set {
                nameField = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlInclude(typeof(IncidentTypeInfo))]
    [XmlInclude(typeof(OrganizationDictionaryElementInfo))]
    [XmlInclude(typeof(SecurityGroupDictionaryElementInfo))]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.IncidentDictionaries")]
    [Serializable]
    public class DictionaryElementInfo : DictionaryElementSaveInfo {
        private string foreignDescriptionField;

        private string foreignNameField;

        private string idField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string ForeignDescription {
            get {
                return foreignDescriptionField;
            }

            set {
                foreignDescriptionField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string ForeignName {
            get {
                return foreignNameField;
            }

            set {
                foreignNameField = value;
            }
        }

        [XmlElement(Order = 2)]
        public string ID {
            get {
                return idField;
            }

            set {
                idField = value;
            }
        }
    }

    [GeneratedCode("svcutil", "4.8.3928.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.IncidentDictionaries")]
    [Serializable]
    public class Employee2OrganizationAssignmentFull {
        private string commentField;

        private string idField;

        private DictionaryElementInfo organizationField;

        private DictionaryElementInfo subdivisionField;

        [XmlElement(IsNullable = true, Order = 0)]
        public string Comment {
            get {
                return commentField;
            }

            set {
                commentField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 1)]
        public string ID {
            get {
                return idField;
            }

            set {
                idField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 2)]
        public DictionaryElementInfo Organization {
            get {
                return organizationField;
            }

            set {
                organizationField = value;
            }
        }

        [XmlElement(IsNullable = true, Order = 3)]
        public DictionaryElementInfo Subdivision {
            get {
                return subdivisionField;
            }

            set {
                subdivisionField = value;
            }
        }
    }
}
