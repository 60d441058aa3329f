namespace SyteLin.BeltaNo.DAL.Entities.Entity.Report {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReportSlimInfo))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Re" +
        "port")]
    public class ReportSaveData {
        
        private string additionalField1Field;
        
        private string additionalField2Field;
        
        private string additionalField3Field;
        
        private string companyField;
        
        private string departmentField;
        
        private string descriptionField;
        
        private int filterField;
        
        private bool filterFieldSpecified;
        
        private string identityField;
        
        private bool isShowAllDevicesField;
        
        private bool isShowAllDevicesFieldSpecified;
        
        private bool isShowAllEmployeesField;
        
        private bool isShowAllEmployeesFieldSpecified;
        
        private bool isShowAllEventsField;
        
        private bool isShowAllEventsFieldSpecified;
        
        private bool isShowAllVehicleField;
        
        private bool isShowAllVehicleFieldSpecified;
        
        private bool isShowAllVehicleTypesField;
        
        private bool isShowAllVehicleTypesFieldSpecified;
        
        private bool isShowAllWorkZonesField;
        
        private bool isShowAllWorkZonesFieldSpecified;
        
        private bool isShowEventsWithRelatedDataField;
        
        private bool isShowEventsWithRelatedDataFieldSpecified;
        
        private bool isShowRemovedEmployeesField;
        
        private bool isShowRemovedEmployeesFieldSpecified;
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string AdditionalField1 {
            get {
                return this.additionalField1Field;
            }
            set {
                this.additionalField1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string AdditionalField2 {
            get {
                return this.additionalField2Field;
            }
            set {
                this.additionalField2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string AdditionalField3 {
            get {
                return this.additionalField3Field;
            }
            set {
                this.additionalField3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string Department {
            get {
                return this.departmentField;
            }
            set {
                this.departmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int Filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FilterSpecified {
            get {
                return this.filterFieldSpecified;
            }
            set {
                this.filterFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string Identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool IsShowAllDevices {
            get {
                return this.isShowAllDevicesField;
            }
            set {
                this.isShowAllDevicesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsShowAllDevicesSpecified {
            get {
                return this.isShowAllDevicesFieldSpecified;
            }
            set {
                this.isShowAllDevicesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool IsShowAllEmployees {
            get {
                return this.isShowAllEmployeesField;
            }
            set {
                this.isShowAllEmployeesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsShowAllEmployeesSpecified {
            get {
                return this.isShowAllEmployeesFieldSpecified;
            }
            set {
                this.isShowAllEmployeesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool IsShowAllEvents {
            get {
                return this.isShowAllEventsField;
            }
            set {
                this.isShowAllEventsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsShowAllEventsSpecified {
            get {
                return this.isShowAllEventsFieldSpecified;
            }
            set {
                this.isShowAllEventsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool IsShowAllVehicle {
            get {
                return this.isShowAllVehicleField;
            }
            set {
                this.isShowAllVehicleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsShowAllVehicleSpecified {
            get {
                return this.isShowAllVehicleFieldSpecified;
            }
            set {
                this.isShowAllVehicleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public bool IsShowAllVehicleTypes {
            get {
                return this.isShowAllVehicleTypesField;
            }
            set {
                this.isShowAllVehicleTypesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsShowAllVehicleTypesSpecified {
            get {
                return this.isShowAllVehicleTypesFieldSpecified;
            }
            set {
                this.isShowAllVehicleTypesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool IsShowAllWorkZones {
            get {
                return this.isShowAllWorkZonesField;
            }
            set {
                this.isShowAllWorkZonesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsShowAllWorkZonesSpecified {
            get {
                return this.isShowAllWorkZonesFieldSpecified;
            }
            set {
                this.isShowAllWorkZonesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public bool IsShowEventsWithRelatedData {
            get {
                return this.isShowEventsWithRelatedDataField;
            }
            set {
                this.isShowEventsWithRelatedDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsShowEventsWithRelatedDataSpecified {
            get {
                return this.isShowEventsWithRelatedDataFieldSpecified;
            }
            set {
                this.isShowEventsWithRelatedDataFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public bool IsShowRemovedEmployees {
            get {
                return this.isShowRemovedEmployeesField;
            }
            set {
                this.isShowRemovedEmployeesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsShowRemovedEmployeesSpecified {
            get {
                return this.isShowRemovedEmployeesFieldSpecified;
            }
            set {
                this.isShowRemovedEmployeesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
