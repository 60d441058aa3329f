namespace CalraTec
{
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AcsBoxAccessLevelSlimInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ACS.BoxAccessLevel")]
    public partial class AcsBoxAccessLevelSlimInfo : AcsBoxAccessLevelSaveData
    {
        
        private AcsBoxAccessLevelElementSlimInfo[] BoxAccessElementsField;
        
        private System.Guid IdField;
        
        private bool IsRemovedField;
        
        [DataMember]
        public AcsBoxAccessLevelElementSlimInfo[] BoxAccessElements
        {
            get
            {
                return this.BoxAccessElementsField;
            }
            set
            {
                this.BoxAccessElementsField = value;
            }
        }
        
        [DataMember]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                this.IdField = value;
            }
        }
        
        [DataMember]
        public bool IsRemoved
        {
            get
            {
                return this.IsRemovedField;
            }
            set
            {
                this.IsRemovedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AcsBoxAccessLevelSaveData", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ACS.BoxAccessLevel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AcsBoxAccessLevelSlimInfo))]
    public partial class AcsBoxAccessLevelSaveData : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string DescriptionField;
        
        private BoxAccessLevelMode ModeField;
        
        private string NameField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [DataMember]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }
        
        [DataMember]
        public BoxAccessLevelMode Mode
        {
            get
            {
                return this.ModeField;
            }
            set
            {
                this.ModeField = value;
            }
        }
        
        [DataMember]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AcsBoxAccessLevelElementSlimInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ACS.BoxAccessLevel")]
    public partial class AcsBoxAccessLevelElementSlimInfo : AcsBoxAccessElementSaveInfo
    {
        
        private System.Guid IdField;
        
        private bool IsRemovedField;
        
        [DataMember]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                this.IdField = value;
            }
        }
        
        [DataMember]
        public bool IsRemoved
        {
            get
            {
                return this.IsRemovedField;
            }
            set
            {
                this.IsRemovedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AcsBoxAccessElementSaveInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.ACS.BoxAccessLevel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AcsBoxAccessLevelElementSlimInfo))]
    public partial class AcsBoxAccessElementSaveInfo : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AccessField;
        
        private System.Guid AcsBoxAccessLevelIdField;
        
        private string NameField;
        
        private int PositionField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [DataMember]
        public bool Access
        {
            get
            {
                return this.AccessField;
            }
            set
            {
                this.AccessField = value;
            }
        }
        
        [DataMember]
        public System.Guid AcsBoxAccessLevelId
        {
            get
            {
                return this.AcsBoxAccessLevelIdField;
            }
            set
            {
                this.AcsBoxAccessLevelIdField = value;
            }
        }
        
        [DataMember]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        [DataMember]
        public int Position
        {
            get
            {
                return this.PositionField;
            }
            set
            {
                this.PositionField = value;
            }
        }
    }
}
