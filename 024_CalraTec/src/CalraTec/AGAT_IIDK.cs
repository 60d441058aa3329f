namespace CalraTec {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_IIDK_SlimInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Enti" +
        "ty.ISS")]
    public class ISS_IIDK_SlimInfo : ISS_IIDK_SaveData {
        
        private System.Guid IdField;
        
        private ISS_Slave_SlimInfo[] SlavesField;
        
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
        public ISS_Slave_SlimInfo[] Slaves {
            get {
                return this.SlavesField;
            }
            set {
                this.SlavesField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_IIDK_SaveData", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Enti" +
        "ty.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ISS_IIDK_SlimInfo))]
    public class ISS_IIDK_SaveData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AddressField;
        
        private int ISS_IDField;
        
        private string NameField;
        
        private int PortField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ISS_ID {
            get {
                return this.ISS_IDField;
            }
            set {
                this.ISS_IDField = value;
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
        public int Port {
            get {
                return this.PortField;
            }
            set {
                this.PortField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_Slave_SlimInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Enti" +
        "ty.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ISS_Slave_SlimInfo : ISS_Entity_Base {
        
        private ISS_Display_SlimInfo[] DisplaysField;
        
        private string DnsField;
        
        private string IPAddressField;
        
        private ISS_IntegrationPoint_SlimInfo[] IntegrationPointsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ISS_Display_SlimInfo[] Displays {
            get {
                return this.DisplaysField;
            }
            set {
                this.DisplaysField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dns {
            get {
                return this.DnsField;
            }
            set {
                this.DnsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IPAddress {
            get {
                return this.IPAddressField;
            }
            set {
                this.IPAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ISS_IntegrationPoint_SlimInfo[] IntegrationPoints {
            get {
                return this.IntegrationPointsField;
            }
            set {
                this.IntegrationPointsField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ISS_EventViewer_SlimInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ISS_Cam_SlimInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ISS_BeltaNo_SlimInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ISS_Monitor_SlimInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ISS_Display_SlimInfo))]
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_Entity_Base", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Enti" +
        "ty.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ISS_Slave_SlimInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ISS_IntegrationPoint_SlimInfo))]
    public class ISS_Entity_Base : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid IDField;
        
        private string ISS_OBJ_IDField;
        
        private string NameField;
        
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
        public string ISS_OBJ_ID {
            get {
                return this.ISS_OBJ_IDField;
            }
            set {
                this.ISS_OBJ_IDField = value;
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
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_Display_SlimInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Enti" +
        "ty.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ISS_Display_SlimInfo : ISS_Entity_Base {
        
        private ISS_EventViewer_SlimInfo[] EventViewersField;
        
        private ISS_Monitor_SlimInfo[] MonitorsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ISS_EventViewer_SlimInfo[] EventViewers {
            get {
                return this.EventViewersField;
            }
            set {
                this.EventViewersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ISS_Monitor_SlimInfo[] Monitors {
            get {
                return this.MonitorsField;
            }
            set {
                this.MonitorsField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_EventViewer_SlimInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Enti" +
        "ty.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ISS_EventViewer_SlimInfo : ISS_Entity_Base {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_Monitor_SlimInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Enti" +
        "ty.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ISS_Monitor_SlimInfo : ISS_Entity_Base {
        
        private ISS_Cam_SlimInfo[] CamerasField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ISS_Cam_SlimInfo[] Cameras {
            get {
                return this.CamerasField;
            }
            set {
                this.CamerasField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_Cam_SlimInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Enti" +
        "ty.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ISS_Cam_SlimInfo : ISS_Entity_Base {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_IntegrationPoint_SlimInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities" +
        ".Entity.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ISS_IntegrationPoint_SlimInfo : ISS_Entity_Base {
        
        private ISS_BeltaNo_SlimInfo[] BeltaNoIntegrationPointsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ISS_BeltaNo_SlimInfo[] BeltaNoIntegrationPoints {
            get {
                return this.BeltaNoIntegrationPointsField;
            }
            set {
                this.BeltaNoIntegrationPointsField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_BeltaNo_SlimInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities" +
        ".Entity.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ISS_BeltaNo_SlimInfo : ISS_Entity_Base {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_Driver_SlimInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities" +
        ".Entity.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ISS_Driver_SlimInfo : ISS_Driver_SaveData {
        
        private AcsAccessPointType AccessPointTypeField;
        
        private int ISS_DriverIDField;
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AcsAccessPointType AccessPointType {
            get {
                return this.AccessPointTypeField;
            }
            set {
                this.AccessPointTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ISS_DriverID {
            get {
                return this.ISS_DriverIDField;
            }
            set {
                this.ISS_DriverIDField = value;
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
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_Driver_SaveData", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities" +
        ".Entity.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ISS_Driver_SlimInfo))]
    public class ISS_Driver_SaveData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid DriverIDField;
        
        private System.Guid ISS_BeltaNoIntegrationPoint_IDField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DriverID {
            get {
                return this.DriverIDField;
            }
            set {
                this.DriverIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ISS_BeltaNoIntegrationPoint_ID {
            get {
                return this.ISS_BeltaNoIntegrationPoint_IDField;
            }
            set {
                this.ISS_BeltaNoIntegrationPoint_IDField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_DriverEventPlaybackSlimInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL" +
        ".Entities.Entity.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ISS_DriverEventPlaybackSlimInfo : ISS_DriverEventPlaybackSaveData {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ISS_DriverEventPlaybackSaveData", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo" +
        ".DAL.Entities.Entity.ISS")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ISS_DriverEventPlaybackSlimInfo))]
    public class ISS_DriverEventPlaybackSaveData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid ISS_Cam_IDField;
        
        private int ISS_DRIVER_IDField;
        
        private System.Guid ISS_EVENT_VIEWER_IDField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ISS_Cam_ID {
            get {
                return this.ISS_Cam_IDField;
            }
            set {
                this.ISS_Cam_IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ISS_DRIVER_ID {
            get {
                return this.ISS_DRIVER_IDField;
            }
            set {
                this.ISS_DRIVER_IDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ISS_EVENT_VIEWER_ID {
            get {
                return this.ISS_EVENT_VIEWER_IDField;
            }
            set {
                this.ISS_EVENT_VIEWER_IDField = value;
            }
        }
    }
}
