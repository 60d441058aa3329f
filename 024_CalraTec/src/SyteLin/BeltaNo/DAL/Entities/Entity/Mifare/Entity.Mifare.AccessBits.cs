namespace SyteLin.BeltaNo.DAL.Entities.Entity.Mifare {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessBits", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo" +
        ".DAL.Entities.Entity.Mifare")]
    public partial class AccessBits : System.Runtime.Serialization.IExtensibleDataObject {
        
#region Fields
        private bool C1Field;
        
        private bool C2Field;
        
        private bool C3Field;
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
#endregion
        
#region Properties
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool C1 {
            get {
                return this.C1Field;
            }
            set {
                this.C1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool C2 {
            get {
                return this.C2Field;
            }
            set {
                this.C2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool C3 {
            get {
                return this.C3Field;
            }
            set {
                this.C3Field = value;
            }
        }
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
#endregion
    }
}
