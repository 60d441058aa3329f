namespace SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout.CellContent.PhotoIdentification {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PhotoidentificationPersonalDataSaveInfo", Namespace="http://schemas.datacontract.o" +
        "rg/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout.Cel" +
        "lContent.PhotoIdentification")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PhotoidentificationPersonalData))]
    public partial class PhotoidentificationPersonalDataSaveInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Nullable<System.Guid> AdditionalFieldIdField;
        
        private string AdditionalFieldNameField;
        
        private string FieldNameField;

        private int OrderField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> AdditionalFieldId {
            get {
                return this.AdditionalFieldIdField;
            }
            set {
                this.AdditionalFieldIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AdditionalFieldName {
            get {
                return this.AdditionalFieldNameField;
            }
            set {
                this.AdditionalFieldNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName {
            get {
                return this.FieldNameField;
            }
            set {
                this.FieldNameField = value;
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
    }
}
