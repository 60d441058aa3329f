namespace Gardalor.ClientServer.Onvif.ServiceReferences.Analytics {

    /// <summary>
    /// Summary for list of supported rules.
    /// </summary>
    [System.AlarusSerializableAttribute]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SupportedRules {
        
        private string[] ruleContentSchemaLocationField;
        
        private ConfigDescription[] ruleDescriptionField;
        
        private SupportedRulesExtension extensionField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        /// <summary>
        /// The list of schema locations with a content schema of each supported rule.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RuleContentSchemaLocation", DataType="anyURI", Order=0)]
        public string[] RuleContentSchemaLocation {
            get {
                return this.ruleContentSchemaLocationField;
            }
            set {
                this.ruleContentSchemaLocationField = value;
            }
        }
        
        /// <summary>
        /// The list of configuration description of each supported rule.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RuleDescription", Order=1)]
        public ConfigDescription[] RuleDescription {
            get {
                return this.ruleDescriptionField;
            }
            set {
                this.ruleDescriptionField = value;
            }
        }
        
        /// <summary>
        /// Extension point
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public SupportedRulesExtension Extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    /// <summary>
    /// Configuration summary.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.AlarusSerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ConfigDescription {
        
        private ItemListDescription parametersField;
        
        private ConfigDescriptionMessages[] messagesField;
        
        private ConfigDescriptionExtension extensionField;
        
        private System.Xml.XmlQualifiedName nameField;
        
        private bool fixedField;
        
        private bool fixedFieldSpecified;
        
        private string maxInstancesField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        /// <summary>
        /// Parameter list 
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ItemListDescription Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
        
        /// <summary>
        /// List of source and data message informations.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Messages", Order=1)]
        public ConfigDescriptionMessages[] Messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
            }
        }
        
        /// <summary>
        /// Extension point
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ConfigDescriptionExtension Extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
            }
        }

        /// <summary>
        /// Name of the configuration.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Xml.XmlQualifiedName Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <summary>
        /// True if the module does not support settable configurations.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @fixed {
            get {
                return this.fixedField;
            }
            set {
                this.fixedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fixedSpecified {
            get {
                return this.fixedFieldSpecified;
            }
            set {
                this.fixedFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Maximum instances allowed.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string maxInstances {
            get {
                return this.maxInstancesField;
            }
            set {
                this.maxInstancesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    /// <summary>
    /// Description of an item list. Item list could be a set of parameters (informations), a list of messages or a list of different configuration instances.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.AlarusSerializableAttribute()]
    public partial class ItemListDescription {
        
        private ItemListDescriptionSimpleItemDescription[] simpleItemDescriptionField;
        
        private ItemListDescriptionElementItemDescription[] elementItemDescriptionField;
        
        private ItemListDescriptionExtension extensionField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        /// <summary>
        /// Description of a simple parameter.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SimpleItemDescription", Order=0)]
        public ItemListDescriptionSimpleItemDescription[] SimpleItemDescription {
            get {
                return this.simpleItemDescriptionField;
            }
            set {
                this.simpleItemDescriptionField = value;
            }
        }
        
        /// <summary>
        /// Description of an element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ElementItemDescription", Order=1)]
        public ItemListDescriptionElementItemDescription[] ElementItemDescription {
            get {
                return this.elementItemDescriptionField;
            }
            set {
                this.elementItemDescriptionField = value;
            }
        }
        
        /// <summary>
        /// Extension point
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ItemListDescriptionExtension Extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}
