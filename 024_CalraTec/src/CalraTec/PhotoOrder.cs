namespace CalraTec {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Ph" +
        "oto")]
    public class PhotoOrder {
        
        private string idField;
        
        private bool leavePhotoMarkerLikeBaseField;
        
        private bool leavePhotoMarkerLikeBaseFieldSpecified;
        
        private string nameField;
        
        private int orderField;
        
        private bool orderFieldSpecified;
        
        private OwnerFieldType ownerTypeField;
        
        private bool ownerTypeFieldSpecified;
        
        private PhotoMarker photoMarkerField;
        
        private bool photoMarkerFieldSpecified;
        
        private int photoNumberField;
        
        private bool photoNumberFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool LeavePhotoMarkerLikeBase {
            get {
                return this.leavePhotoMarkerLikeBaseField;
            }
            set {
                this.leavePhotoMarkerLikeBaseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeavePhotoMarkerLikeBaseSpecified {
            get {
                return this.leavePhotoMarkerLikeBaseFieldSpecified;
            }
            set {
                this.leavePhotoMarkerLikeBaseFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderSpecified {
            get {
                return this.orderFieldSpecified;
            }
            set {
                this.orderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public OwnerFieldType OwnerType {
            get {
                return this.ownerTypeField;
            }
            set {
                this.ownerTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OwnerTypeSpecified {
            get {
                return this.ownerTypeFieldSpecified;
            }
            set {
                this.ownerTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public PhotoMarker PhotoMarker {
            get {
                return this.photoMarkerField;
            }
            set {
                this.photoMarkerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PhotoMarkerSpecified {
            get {
                return this.photoMarkerFieldSpecified;
            }
            set {
                this.photoMarkerFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int PhotoNumber {
            get {
                return this.photoNumberField;
            }
            set {
                this.photoNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PhotoNumberSpecified {
            get {
                return this.photoNumberFieldSpecified;
            }
            set {
                this.photoNumberFieldSpecified = value;
            }
        }
    }
}
