namespace SyteLin.BeltaNo.DAL.Entities.Entity.Reaction {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReactionSendEmailActionSlimInfo))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Re" +
        "action")]
    public class ReactionSendEmailActionSaveData {
        
        private string customTextField;
        
        private string emailDistributionAddressIdField;
        
        private int[] numbersToSendEmailForEmployeesFromEventsField;
        
        private int[] numbersToSendEmailForEmployeesFromListField;
        
        private bool sendCustomTextField;
        
        private bool sendCustomTextFieldSpecified;
        
        private bool sendToAllEmailAddressesOfEmployeesFromEventsField;
        
        private bool sendToAllEmailAddressesOfEmployeesFromEventsFieldSpecified;
        
        private bool sendToAllEmailAddressesOfEmployeesFromListField;
        
        private bool sendToAllEmailAddressesOfEmployeesFromListFieldSpecified;
        
        private bool whetherToSendEmployeesFromEventsField;
        
        private bool whetherToSendEmployeesFromEventsFieldSpecified;
        
        private bool whetherToSendEmployeesFromListField;
        
        private bool whetherToSendEmployeesFromListFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string CustomText {
            get {
                return this.customTextField;
            }
            set {
                this.customTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string EmailDistributionAddressId {
            get {
                return this.emailDistributionAddressIdField;
            }
            set {
                this.emailDistributionAddressIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        public int[] NumbersToSendEmailForEmployeesFromEvents {
            get {
                return this.numbersToSendEmailForEmployeesFromEventsField;
            }
            set {
                this.numbersToSendEmailForEmployeesFromEventsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        public int[] NumbersToSendEmailForEmployeesFromList {
            get {
                return this.numbersToSendEmailForEmployeesFromListField;
            }
            set {
                this.numbersToSendEmailForEmployeesFromListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool SendCustomText {
            get {
                return this.sendCustomTextField;
            }
            set {
                this.sendCustomTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendCustomTextSpecified {
            get {
                return this.sendCustomTextFieldSpecified;
            }
            set {
                this.sendCustomTextFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool SendToAllEmailAddressesOfEmployeesFromEvents {
            get {
                return this.sendToAllEmailAddressesOfEmployeesFromEventsField;
            }
            set {
                this.sendToAllEmailAddressesOfEmployeesFromEventsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendToAllEmailAddressesOfEmployeesFromEventsSpecified {
            get {
                return this.sendToAllEmailAddressesOfEmployeesFromEventsFieldSpecified;
            }
            set {
                this.sendToAllEmailAddressesOfEmployeesFromEventsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool SendToAllEmailAddressesOfEmployeesFromList {
            get {
                return this.sendToAllEmailAddressesOfEmployeesFromListField;
            }
            set {
                this.sendToAllEmailAddressesOfEmployeesFromListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SendToAllEmailAddressesOfEmployeesFromListSpecified {
            get {
                return this.sendToAllEmailAddressesOfEmployeesFromListFieldSpecified;
            }
            set {
                this.sendToAllEmailAddressesOfEmployeesFromListFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool WhetherToSendEmployeesFromEvents {
            get {
                return this.whetherToSendEmployeesFromEventsField;
            }
            set {
                this.whetherToSendEmployeesFromEventsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WhetherToSendEmployeesFromEventsSpecified {
            get {
                return this.whetherToSendEmployeesFromEventsFieldSpecified;
            }
            set {
                this.whetherToSendEmployeesFromEventsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool WhetherToSendEmployeesFromList {
            get {
                return this.whetherToSendEmployeesFromListField;
            }
            set {
                this.whetherToSendEmployeesFromListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WhetherToSendEmployeesFromListSpecified {
            get {
                return this.whetherToSendEmployeesFromListFieldSpecified;
            }
            set {
                this.whetherToSendEmployeesFromListFieldSpecified = value;
            }
        }
    }
}
