namespace CalraTec {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PhotoidentificationPersonalData", Namespace="http://schemas.datacontract.org/20" +
        "04/07/SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout.CellCont" +
        "ent.PhotoIdentification")]
    public partial class PhotoidentificationPersonalData : SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout.CellContent.PhotoIdentification.PhotoidentificationPersonalDataSaveInfo {
        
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
