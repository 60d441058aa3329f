namespace CalraTec {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity." +
        "ScreenLayout.CellContent.PhotoIdentification")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CellContentFotoIdentificationInfo))]
    public partial class CellContentFotoIdentificationSaveData {
        
        private string accessPointDriverIdField;
        
        private int autoAllowEntryTimeField;
        
        private bool autoAllowEntryTimeFieldSpecified;
        
        private int autoAllowExitTimeField;
        
        private bool autoAllowExitTimeFieldSpecified;
        
        private string colorFieldIDField;
        
        private System.Nullable<int> decisionHotKeyField;
        
        private bool decisionHotKeyFieldSpecified;
        
        private System.Nullable<int> decisionHotKeyCancelField;
        
        private bool decisionHotKeyCancelFieldSpecified;
        
        private System.Nullable<int> decisionHotKeyModifierField;
        
        private bool decisionHotKeyModifierFieldSpecified;
        
        private System.Nullable<int> decisionHotKeyModifierCancelField;
        
        private bool decisionHotKeyModifierCancelFieldSpecified;
        
        private bool enableOperatorDecisionEntryStateField;
        
        private bool enableOperatorDecisionEntryStateFieldSpecified;
        
        private bool enableOperatorDecisionExitStateField;
        
        private bool enableOperatorDecisionExitStateFieldSpecified;
        
        private bool enableOperatorReactionTimeEntryField;
        
        private bool enableOperatorReactionTimeEntryFieldSpecified;
        
        private bool enableOperatorReactionTimeExitField;
        
        private bool enableOperatorReactionTimeExitFieldSpecified;
        
        private bool isAutoAllowEntryField;
        
        private bool isAutoAllowEntryFieldSpecified;
        
        private bool isAutoAllowExitField;
        
        private bool isAutoAllowExitFieldSpecified;
        
        private CalraTec.PhotoidentificationPersonalData[] personalDataField;
        
        private string photoContentIdField;
        
        private bool showOnOffButtonEnterPermitModeField;
        
        private bool showOnOffButtonEnterPermitModeFieldSpecified;
        
        private bool showOnOffButtonExitPermitModeField;
        
        private bool showOnOffButtonExitPermitModeFieldSpecified;
        
        private bool showPersonalDataField;
        
        private bool showPersonalDataFieldSpecified;
        
        private CalraTec.ShowPreviousVisitorMode showPreviousVisitorModeField;
        
        private bool showPreviousVisitorModeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string AccessPointDriverId {
            get {
                return this.accessPointDriverIdField;
            }
            set {
                this.accessPointDriverIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int AutoAllowEntryTime {
            get {
                return this.autoAllowEntryTimeField;
            }
            set {
                this.autoAllowEntryTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoAllowEntryTimeSpecified {
            get {
                return this.autoAllowEntryTimeFieldSpecified;
            }
            set {
                this.autoAllowEntryTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int AutoAllowExitTime {
            get {
                return this.autoAllowExitTimeField;
            }
            set {
                this.autoAllowExitTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoAllowExitTimeSpecified {
            get {
                return this.autoAllowExitTimeFieldSpecified;
            }
            set {
                this.autoAllowExitTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string ColorFieldID {
            get {
                return this.colorFieldIDField;
            }
            set {
                this.colorFieldIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<int> DecisionHotKey {
            get {
                return this.decisionHotKeyField;
            }
            set {
                this.decisionHotKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DecisionHotKeySpecified {
            get {
                return this.decisionHotKeyFieldSpecified;
            }
            set {
                this.decisionHotKeyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<int> DecisionHotKeyCancel {
            get {
                return this.decisionHotKeyCancelField;
            }
            set {
                this.decisionHotKeyCancelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DecisionHotKeyCancelSpecified {
            get {
                return this.decisionHotKeyCancelFieldSpecified;
            }
            set {
                this.decisionHotKeyCancelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<int> DecisionHotKeyModifier {
            get {
                return this.decisionHotKeyModifierField;
            }
            set {
                this.decisionHotKeyModifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DecisionHotKeyModifierSpecified {
            get {
                return this.decisionHotKeyModifierFieldSpecified;
            }
            set {
                this.decisionHotKeyModifierFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<int> DecisionHotKeyModifierCancel {
            get {
                return this.decisionHotKeyModifierCancelField;
            }
            set {
                this.decisionHotKeyModifierCancelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DecisionHotKeyModifierCancelSpecified {
            get {
                return this.decisionHotKeyModifierCancelFieldSpecified;
            }
            set {
                this.decisionHotKeyModifierCancelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool EnableOperatorDecisionEntryState {
            get {
                return this.enableOperatorDecisionEntryStateField;
            }
            set {
                this.enableOperatorDecisionEntryStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableOperatorDecisionEntryStateSpecified {
            get {
                return this.enableOperatorDecisionEntryStateFieldSpecified;
            }
            set {
                this.enableOperatorDecisionEntryStateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool EnableOperatorDecisionExitState {
            get {
                return this.enableOperatorDecisionExitStateField;
            }
            set {
                this.enableOperatorDecisionExitStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableOperatorDecisionExitStateSpecified {
            get {
                return this.enableOperatorDecisionExitStateFieldSpecified;
            }
            set {
                this.enableOperatorDecisionExitStateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool EnableOperatorReactionTimeEntry {
            get {
                return this.enableOperatorReactionTimeEntryField;
            }
            set {
                this.enableOperatorReactionTimeEntryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableOperatorReactionTimeEntrySpecified {
            get {
                return this.enableOperatorReactionTimeEntryFieldSpecified;
            }
            set {
                this.enableOperatorReactionTimeEntryFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool EnableOperatorReactionTimeExit {
            get {
                return this.enableOperatorReactionTimeExitField;
            }
            set {
                this.enableOperatorReactionTimeExitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableOperatorReactionTimeExitSpecified {
            get {
                return this.enableOperatorReactionTimeExitFieldSpecified;
            }
            set {
                this.enableOperatorReactionTimeExitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public bool IsAutoAllowEntry {
            get {
                return this.isAutoAllowEntryField;
            }
            set {
                this.isAutoAllowEntryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAutoAllowEntrySpecified {
            get {
                return this.isAutoAllowEntryFieldSpecified;
            }
            set {
                this.isAutoAllowEntryFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool IsAutoAllowExit {
            get {
                return this.isAutoAllowExitField;
            }
            set {
                this.isAutoAllowExitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAutoAllowExitSpecified {
            get {
                return this.isAutoAllowExitFieldSpecified;
            }
            set {
                this.isAutoAllowExitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=14)]
        public CalraTec.PhotoidentificationPersonalData[] PersonalData {
            get {
                return this.personalDataField;
            }
            set {
                this.personalDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string PhotoContentId {
            get {
                return this.photoContentIdField;
            }
            set {
                this.photoContentIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public bool ShowOnOffButtonEnterPermitMode {
            get {
                return this.showOnOffButtonEnterPermitModeField;
            }
            set {
                this.showOnOffButtonEnterPermitModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowOnOffButtonEnterPermitModeSpecified {
            get {
                return this.showOnOffButtonEnterPermitModeFieldSpecified;
            }
            set {
                this.showOnOffButtonEnterPermitModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public bool ShowOnOffButtonExitPermitMode {
            get {
                return this.showOnOffButtonExitPermitModeField;
            }
            set {
                this.showOnOffButtonExitPermitModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowOnOffButtonExitPermitModeSpecified {
            get {
                return this.showOnOffButtonExitPermitModeFieldSpecified;
            }
            set {
                this.showOnOffButtonExitPermitModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public bool ShowPersonalData {
            get {
                return this.showPersonalDataField;
            }
            set {
                this.showPersonalDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowPersonalDataSpecified {
            get {
                return this.showPersonalDataFieldSpecified;
            }
            set {
                this.showPersonalDataFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public CalraTec.ShowPreviousVisitorMode ShowPreviousVisitorMode {
            get {
                return this.showPreviousVisitorModeField;
            }
            set {
                this.showPreviousVisitorModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowPreviousVisitorModeSpecified {
            get {
                return this.showPreviousVisitorModeFieldSpecified;
            }
            set {
                this.showPreviousVisitorModeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity." +
        "ScreenLayout.CellContent.PhotoIdentification")]
    public partial class CellContentFotoIdentificationInfo : CellContentFotoIdentificationSaveData {
        
        private string accessPointDriverNameField;
        
        private System.Nullable<CalraTec.AcsAccessPointType> acsAccessPointTypeField;
        
        private bool acsAccessPointTypeFieldSpecified;
        
        private string cellIdField;
        
        private byte[] colorFieldField;
        
        private string colorFieldNameField;
        
        private System.Nullable<int> photoNumberField;
        
        private bool photoNumberFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string AccessPointDriverName {
            get {
                return this.accessPointDriverNameField;
            }
            set {
                this.accessPointDriverNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<CalraTec.AcsAccessPointType> AcsAccessPointType {
            get {
                return this.acsAccessPointTypeField;
            }
            set {
                this.acsAccessPointTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AcsAccessPointTypeSpecified {
            get {
                return this.acsAccessPointTypeFieldSpecified;
            }
            set {
                this.acsAccessPointTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CellId {
            get {
                return this.cellIdField;
            }
            set {
                this.cellIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=3)]
        public byte[] ColorField {
            get {
                return this.colorFieldField;
            }
            set {
                this.colorFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string ColorFieldName {
            get {
                return this.colorFieldNameField;
            }
            set {
                this.colorFieldNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<int> PhotoNumber {
            get {
                return this.photoNumberField;
            }
            set {
                this.photoNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PhotoNumberSpecified {
            get {
                return this.photoNumberFieldSpecified;
            }
            set {
                this.photoNumberFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity." +
        "ScreenLayout")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ScreenCellInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ScreenCellTreeInfo))]
    public partial class ScreenCellSaveData {
        
        private string nameField;
        
        private CalraTec.ScreenScaleMode scaleModeField;
        
        private bool scaleModeFieldSpecified;
        
        private bool showNameField;
        
        private bool showNameFieldSpecified;
        
        private int xField;
        
        private bool xFieldSpecified;
        
        private int yField;
        
        private bool yFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CalraTec.ScreenScaleMode ScaleMode {
            get {
                return this.scaleModeField;
            }
            set {
                this.scaleModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScaleModeSpecified {
            get {
                return this.scaleModeFieldSpecified;
            }
            set {
                this.scaleModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool ShowName {
            get {
                return this.showNameField;
            }
            set {
                this.showNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowNameSpecified {
            get {
                return this.showNameFieldSpecified;
            }
            set {
                this.showNameFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XSpecified {
            get {
                return this.xFieldSpecified;
            }
            set {
                this.xFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YSpecified {
            get {
                return this.yFieldSpecified;
            }
            set {
                this.yFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity." +
        "ScreenLayout")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ScreenCellTreeInfo))]
    public partial class ScreenCellInfo : ScreenCellSaveData {
        
        private CalraTec.ScreenCellContentType contentTypeField;
        
        private bool contentTypeFieldSpecified;
        
        private string idField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CalraTec.ScreenCellContentType ContentType {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContentTypeSpecified {
            get {
                return this.contentTypeFieldSpecified;
            }
            set {
                this.contentTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity." +
        "ScreenLayout")]
    public partial class ScreenCellTreeInfo : ScreenCellInfo {
        
        private CalraTec.ScreenCellTreeInfo[] childrenField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        public CalraTec.ScreenCellTreeInfo[] Children {
            get {
                return this.childrenField;
            }
            set {
                this.childrenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity." +
        "ScreenLayout")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ScreenLayoutInfo))]
    public partial class ScreenLayoutSaveData {
        
        private CalraTec.ScreenAspectRatio aspectRatioField;
        
        private bool aspectRatioFieldSpecified;
        
        private string nameField;
        
        private CalraTec.ScreenScaleMode scaleModeField;
        
        private bool scaleModeFieldSpecified;
        
        private bool showGridField;
        
        private bool showGridFieldSpecified;
        
        private bool showNameField;
        
        private bool showNameFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CalraTec.ScreenAspectRatio AspectRatio {
            get {
                return this.aspectRatioField;
            }
            set {
                this.aspectRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AspectRatioSpecified {
            get {
                return this.aspectRatioFieldSpecified;
            }
            set {
                this.aspectRatioFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CalraTec.ScreenScaleMode ScaleMode {
            get {
                return this.scaleModeField;
            }
            set {
                this.scaleModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScaleModeSpecified {
            get {
                return this.scaleModeFieldSpecified;
            }
            set {
                this.scaleModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool ShowGrid {
            get {
                return this.showGridField;
            }
            set {
                this.showGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowGridSpecified {
            get {
                return this.showGridFieldSpecified;
            }
            set {
                this.showGridFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool ShowName {
            get {
                return this.showNameField;
            }
            set {
                this.showNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowNameSpecified {
            get {
                return this.showNameFieldSpecified;
            }
            set {
                this.showNameFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity." +
        "ScreenLayout")]
    public partial class ScreenLayoutInfo : ScreenLayoutSaveData {
        
        private string idField;
        
        private CalraTec.ScreenCellTreeInfo rootCellField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public CalraTec.ScreenCellTreeInfo RootCell {
            get {
                return this.rootCellField;
            }
            set {
                this.rootCellField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity." +
        "Mifare")]
    public partial class AccessBits {
        
        private bool c1Field;
        
        private bool c1FieldSpecified;
        
        private bool c2Field;
        
        private bool c2FieldSpecified;
        
        private bool c3Field;
        
        private bool c3FieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool C1 {
            get {
                return this.c1Field;
            }
            set {
                this.c1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C1Specified {
            get {
                return this.c1FieldSpecified;
            }
            set {
                this.c1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool C2 {
            get {
                return this.c2Field;
            }
            set {
                this.c2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C2Specified {
            get {
                return this.c2FieldSpecified;
            }
            set {
                this.c2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool C3 {
            get {
                return this.c3Field;
            }
            set {
                this.c3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C3Specified {
            get {
                return this.c3FieldSpecified;
            }
            set {
                this.c3FieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity." +
        "Mifare")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MifareProfileFullSaveData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CalraTec.MifareProfileInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CalraTec.MifareProfileFullInfo))]
    public partial class MifareProfileSaveData {
        
        private string descriptionField;
        
        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
