namespace SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScreenCellInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entitie" +
        "s.Entity.ScreenLayout")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout.ScreenCellTreeInfo))]
    public partial class ScreenCellInfo : SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout.ScreenCellSaveData {
        
        private SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout.ScreenCellContentType ContentTypeField;
        
        private System.Guid IdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SyteLin.BeltaNo.DAL.Entities.Entity.ScreenLayout.ScreenCellContentType ContentType {
            get {
                return this.ContentTypeField;
            }
            set {
                this.ContentTypeField = value;
            }
        }
        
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
