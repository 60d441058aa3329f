namespace SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields
{
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalFieldBase", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.IntegerField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.DoubleField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.StringField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.ListField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.ColorField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.DateTimeField))]
    public partial class AdditionalFieldBase : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private FieldType FieldTypeField;
        
        private System.Guid IDField;
        
        private bool IsNotForShowField;
        
        private bool IsRequiredField;
        
        private string NameField;
        
        private int OrderField;
        
        private OwnerFieldType OwnerTypeField;
        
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
        public FieldType FieldType
        {
            get
            {
                return this.FieldTypeField;
            }
            set
            {
                this.FieldTypeField = value;
            }
        }
        
        [DataMember]
        public System.Guid ID
        {
            get
            {
                return this.IDField;
            }
            set
            {
                this.IDField = value;
            }
        }
        
        [DataMember]
        public bool IsNotForShow
        {
            get
            {
                return this.IsNotForShowField;
            }
            set
            {
                this.IsNotForShowField = value;
            }
        }
        
        [DataMember]
        public bool IsRequired
        {
            get
            {
                return this.IsRequiredField;
            }
            set
            {
                this.IsRequiredField = value;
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
        public int Order
        {
            get
            {
                return this.OrderField;
            }
            set
            {
                this.OrderField = value;
            }
        }
        
        [DataMember]
        public OwnerFieldType OwnerType
        {
            get
            {
                return this.OwnerTypeField;
            }
            set
            {
                this.OwnerTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DateTimeField", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class DateTimeField : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AdditionalFieldBase
    {
        
        private System.Nullable<System.DateTime> DefaultValueField;
        
        private string FormatField;
        
        private System.Nullable<bool> IsCurrentField;
        
        [DataMember]
        public System.Nullable<System.DateTime> DefaultValue
        {
            get
            {
                return this.DefaultValueField;
            }
            set
            {
                this.DefaultValueField = value;
            }
        }
        
        [DataMember]
        public string Format
        {
            get
            {
                return this.FormatField;
            }
            set
            {
                this.FormatField = value;
            }
        }
        
        [DataMember]
        public System.Nullable<bool> IsCurrent
        {
            get
            {
                return this.IsCurrentField;
            }
            set
            {
                this.IsCurrentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DoubleField", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class DoubleField : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AdditionalFieldBase
    {
        
        private System.Nullable<double> DefaultValueField;
        
        [DataMember]
        public System.Nullable<double> DefaultValue
        {
            get
            {
                return this.DefaultValueField;
            }
            set
            {
                this.DefaultValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StringField", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class StringField : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AdditionalFieldBase
    {
        
        private string DefaultValueField;
        
        [DataMember]
        public string DefaultValue
        {
            get
            {
                return this.DefaultValueField;
            }
            set
            {
                this.DefaultValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ColorField", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class ColorField : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AdditionalFieldBase
    {
        
        private byte[] DefaultValueField;
        
        [DataMember]
        public byte[] DefaultValue
        {
            get
            {
                return this.DefaultValueField;
            }
            set
            {
                this.DefaultValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListField", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class ListField : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AdditionalFieldBase
    {
        
        private SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.ListItem DefaultValueField;
        
        private SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.ListItem[] ItemsField;
        
        [DataMember]
        public SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.ListItem DefaultValue
        {
            get
            {
                return this.DefaultValueField;
            }
            set
            {
                this.DefaultValueField = value;
            }
        }
        
        [DataMember]
        public SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.ListItem[] Items
        {
            get
            {
                return this.ItemsField;
            }
            set
            {
                this.ItemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListItem", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class ListItem : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid IDField;
        
        private string ItemValueField;
        
        private int OrderField;
        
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
        public System.Guid ID
        {
            get
            {
                return this.IDField;
            }
            set
            {
                this.IDField = value;
            }
        }
        
        [DataMember]
        public string ItemValue
        {
            get
            {
                return this.ItemValueField;
            }
            set
            {
                this.ItemValueField = value;
            }
        }
        
        [DataMember]
        public int Order
        {
            get
            {
                return this.OrderField;
            }
            set
            {
                this.OrderField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdditionalFieldValue", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class AdditionalFieldValue : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AdditionalFieldBase AdditionalFieldInfoField;
        
        private SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerValueBase OwnerValueField;
        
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
        public SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AdditionalFieldBase AdditionalFieldInfo
        {
            get
            {
                return this.AdditionalFieldInfoField;
            }
            set
            {
                this.AdditionalFieldInfoField = value;
            }
        }
        
        [DataMember]
        public SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerValueBase OwnerValue
        {
            get
            {
                return this.OwnerValueField;
            }
            set
            {
                this.OwnerValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OwnerValueBase", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerDoubleValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerIntValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerDateTimeValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerListValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerStringValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerColorValue))]
    public partial class OwnerValueBase : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid OwnerIdField;
        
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
        public System.Guid OwnerId
        {
            get
            {
                return this.OwnerIdField;
            }
            set
            {
                this.OwnerIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OwnerDateTimeValue", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class OwnerDateTimeValue : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerValueBase
    {
        
        private System.Nullable<System.DateTime> ValueField;
        
        [DataMember]
        public System.Nullable<System.DateTime> Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OwnerIntValue", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class OwnerIntValue : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerValueBase
    {
        
        private System.Nullable<int> ValueField;
        
        [DataMember]
        public System.Nullable<int> Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OwnerStringValue", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class OwnerStringValue : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerValueBase
    {
        
        private string ValueField;
        
        [DataMember]
        public string Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OwnerColorValue", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class OwnerColorValue : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerValueBase
    {
        
        private byte[] ValueField;
        
        [DataMember]
        public byte[] Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OwnerListValue", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class OwnerListValue : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.OwnerValueBase
    {
        
        private SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.ListItem ValueField;
        
        [DataMember]
        public SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.ListItem Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddDateTimeInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class AddDateTimeInfo : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AddFieldInfo
    {
        
        private System.Nullable<System.DateTime> ValueField;
        
        [DataMember]
        public System.Nullable<System.DateTime> Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddFieldInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AddDoubleInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AddColorInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AddStringInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AddDateTimeInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AddListInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AddIntInfo))]
    public partial class AddFieldInfo : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid IDField;
        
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
        public System.Guid ID
        {
            get
            {
                return this.IDField;
            }
            set
            {
                this.IDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddDoubleInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class AddDoubleInfo : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AddFieldInfo
    {
        
        private System.Nullable<double> ValueField;
        
        [DataMember]
        public System.Nullable<double> Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddIntInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class AddIntInfo : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AddFieldInfo
    {
        
        private System.Nullable<int> ValueField;
        
        [DataMember]
        public System.Nullable<int> Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddStringInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class AddStringInfo : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AddFieldInfo
    {
        
        private string ValueField;
        
        [DataMember]
        public string Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddColorInfo", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields")]
    public partial class AddColorInfo : SyteLin.BeltaNo.DAL.Entities.Entity.AdditionalFields.AddFieldInfo
    {
        
        private byte[] ValueField;
        
        [DataMember]
        public byte[] Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }
}
