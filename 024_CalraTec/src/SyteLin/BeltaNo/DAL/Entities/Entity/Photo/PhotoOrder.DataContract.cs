namespace SyteLin.BeltaNo.DAL.Entities.Entity.Photo {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PhotoOrder", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Phot" +
        "o")]
    public class PhotoOrder : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid IDField;
        
        private string NameField;
        
        private int OrderField;
        
        private SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerFieldType OwnerTypeField;
        
        private int PhotoNumberField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                this.OrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerFieldType OwnerType {
            get {
                return this.OwnerTypeField;
            }
            set {
                this.OwnerTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PhotoNumber {
            get {
                return this.PhotoNumberField;
            }
            set {
                this.PhotoNumberField = value;
            }
        }
    }
}
