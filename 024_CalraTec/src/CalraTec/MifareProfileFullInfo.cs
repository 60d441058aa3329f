namespace CalraTec {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MifareProfileFullInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGu" +
        "ard.DAL.Entities.Entity.Mifare")]
    public partial class MifareProfileFullInfo : SyteLin.BeltaNo.DAL.Entities.Entity.Mifare.MifareProfileFullSaveData {
        
        private System.Guid IdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
    }
}
