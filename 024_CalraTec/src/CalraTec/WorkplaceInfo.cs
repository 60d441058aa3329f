namespace CalraTec {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkplaceInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Enti" +
        "ty.Workplace")]
    public class WorkplaceInfo : WorkplaceSaveData {
        
        private System.Guid IdField;
        
        private bool IsBuiltInField;
        
        private WorkplaceModuleInfo[] ModulesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsBuiltIn {
            get {
                return this.IsBuiltInField;
            }
            set {
                this.IsBuiltInField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkplaceModuleInfo[] Modules {
            get {
                return this.ModulesField;
            }
            set {
                this.ModulesField = value;
            }
        }
    }
}
