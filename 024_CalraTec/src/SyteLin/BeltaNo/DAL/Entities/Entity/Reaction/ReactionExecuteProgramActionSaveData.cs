namespace SyteLin.BeltaNo.DAL.Entities.Entity.Reaction {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReactionExecuteProgramActionSlimInfo))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.Re" +
        "action")]
    public class ReactionExecuteProgramActionSaveData {
        
        private string argsField;
        
        private string filePathField;
        
        private bool isUseEventInfoForArgsField;
        
        private bool isUseEventInfoForArgsFieldSpecified;
        
        private string workingDirField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Args {
            get {
                return this.argsField;
            }
            set {
                this.argsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string FilePath {
            get {
                return this.filePathField;
            }
            set {
                this.filePathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IsUseEventInfoForArgs {
            get {
                return this.isUseEventInfoForArgsField;
            }
            set {
                this.isUseEventInfoForArgsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUseEventInfoForArgsSpecified {
            get {
                return this.isUseEventInfoForArgsFieldSpecified;
            }
            set {
                this.isUseEventInfoForArgsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string WorkingDir {
            get {
                return this.workingDirField;
            }
            set {
                this.workingDirField = value;
            }
        }
    }
}
