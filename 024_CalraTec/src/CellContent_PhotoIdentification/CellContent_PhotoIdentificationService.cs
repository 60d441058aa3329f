namespace CellContent_PhotoIdentification {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ScreenLayou" +
        "t.CellContent.PhotoIdentification")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CellContent_PhotoIdentification.CellContentFotoIdentificationInfo))]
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
        
        private int hidePhotoAfterTimeField;
        
        private bool hidePhotoAfterTimeFieldSpecified;
        
        private bool isAutoAllowEntryField;
        
        private bool isAutoAllowEntryFieldSpecified;
        
        private bool isAutoAllowExitField;
        
        private bool isAutoAllowExitFieldSpecified;
        
        private bool isHidePhotoAfterTimeField;
        
        private bool isHidePhotoAfterTimeFieldSpecified;
        
        private PhotoidentificationPersonalData[] personalDataField;
        
        private string photoContentIdField;
        
        private bool showOnOffButtonEnterPermitModeField;
        
        private bool showOnOffButtonEnterPermitModeFieldSpecified;
        
        private bool showOnOffButtonExitPermitModeField;
        
        private bool showOnOffButtonExitPermitModeFieldSpecified;
        
        private bool showPersonalDataField;
        
        private bool showPersonalDataFieldSpecified;
        
        private ShowPreviousVisitorMode showPreviousVisitorModeField;
        
        private bool showPreviousVisitorModeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string AccessPointDriverId {
            get {
                return this.accessPointDriverIdField;
            }
            set {
                this.accessPointDriverIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int AutoAllowEntryTime {
            get {
                return this.autoAllowEntryTimeField;
            }
            set {
                this.autoAllowEntryTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoAllowEntryTimeSpecified {
            get {
                return this.autoAllowEntryTimeFieldSpecified;
            }
            set {
                this.autoAllowEntryTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int AutoAllowExitTime {
            get {
                return this.autoAllowExitTimeField;
            }
            set {
                this.autoAllowExitTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoAllowExitTimeSpecified {
            get {
                return this.autoAllowExitTimeFieldSpecified;
            }
            set {
                this.autoAllowExitTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string ColorFieldID {
            get {
                return this.colorFieldIDField;
            }
            set {
                this.colorFieldIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<int> DecisionHotKey {
            get {
                return this.decisionHotKeyField;
            }
            set {
                this.decisionHotKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DecisionHotKeySpecified {
            get {
                return this.decisionHotKeyFieldSpecified;
            }
            set {
                this.decisionHotKeyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<int> DecisionHotKeyCancel {
            get {
                return this.decisionHotKeyCancelField;
            }
            set {
                this.decisionHotKeyCancelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DecisionHotKeyCancelSpecified {
            get {
                return this.decisionHotKeyCancelFieldSpecified;
            }
            set {
                this.decisionHotKeyCancelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<int> DecisionHotKeyModifier {
            get {
                return this.decisionHotKeyModifierField;
            }
            set {
                this.decisionHotKeyModifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DecisionHotKeyModifierSpecified {
            get {
                return this.decisionHotKeyModifierFieldSpecified;
            }
            set {
                this.decisionHotKeyModifierFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<int> DecisionHotKeyModifierCancel {
            get {
                return this.decisionHotKeyModifierCancelField;
            }
            set {
                this.decisionHotKeyModifierCancelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DecisionHotKeyModifierCancelSpecified {
            get {
                return this.decisionHotKeyModifierCancelFieldSpecified;
            }
            set {
                this.decisionHotKeyModifierCancelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool EnableOperatorDecisionEntryState {
            get {
                return this.enableOperatorDecisionEntryStateField;
            }
            set {
                this.enableOperatorDecisionEntryStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableOperatorDecisionEntryStateSpecified {
            get {
                return this.enableOperatorDecisionEntryStateFieldSpecified;
            }
            set {
                this.enableOperatorDecisionEntryStateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool EnableOperatorDecisionExitState {
            get {
                return this.enableOperatorDecisionExitStateField;
            }
            set {
                this.enableOperatorDecisionExitStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableOperatorDecisionExitStateSpecified {
            get {
                return this.enableOperatorDecisionExitStateFieldSpecified;
            }
            set {
                this.enableOperatorDecisionExitStateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool EnableOperatorReactionTimeEntry {
            get {
                return this.enableOperatorReactionTimeEntryField;
            }
            set {
                this.enableOperatorReactionTimeEntryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableOperatorReactionTimeEntrySpecified {
            get {
                return this.enableOperatorReactionTimeEntryFieldSpecified;
            }
            set {
                this.enableOperatorReactionTimeEntryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool EnableOperatorReactionTimeExit {
            get {
                return this.enableOperatorReactionTimeExitField;
            }
            set {
                this.enableOperatorReactionTimeExitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableOperatorReactionTimeExitSpecified {
            get {
                return this.enableOperatorReactionTimeExitFieldSpecified;
            }
            set {
                this.enableOperatorReactionTimeExitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int HidePhotoAfterTime {
            get {
                return this.hidePhotoAfterTimeField;
            }
            set {
                this.hidePhotoAfterTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HidePhotoAfterTimeSpecified {
            get {
                return this.hidePhotoAfterTimeFieldSpecified;
            }
            set {
                this.hidePhotoAfterTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool IsAutoAllowEntry {
            get {
                return this.isAutoAllowEntryField;
            }
            set {
                this.isAutoAllowEntryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAutoAllowEntrySpecified {
            get {
                return this.isAutoAllowEntryFieldSpecified;
            }
            set {
                this.isAutoAllowEntryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public bool IsAutoAllowExit {
            get {
                return this.isAutoAllowExitField;
            }
            set {
                this.isAutoAllowExitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAutoAllowExitSpecified {
            get {
                return this.isAutoAllowExitFieldSpecified;
            }
            set {
                this.isAutoAllowExitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public bool IsHidePhotoAfterTime {
            get {
                return this.isHidePhotoAfterTimeField;
            }
            set {
                this.isHidePhotoAfterTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsHidePhotoAfterTimeSpecified {
            get {
                return this.isHidePhotoAfterTimeFieldSpecified;
            }
            set {
                this.isHidePhotoAfterTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=16)]
        public PhotoidentificationPersonalData[] PersonalData {
            get {
                return this.personalDataField;
            }
            set {
                this.personalDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string PhotoContentId {
            get {
                return this.photoContentIdField;
            }
            set {
                this.photoContentIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public bool ShowOnOffButtonEnterPermitMode {
            get {
                return this.showOnOffButtonEnterPermitModeField;
            }
            set {
                this.showOnOffButtonEnterPermitModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowOnOffButtonEnterPermitModeSpecified {
            get {
                return this.showOnOffButtonEnterPermitModeFieldSpecified;
            }
            set {
                this.showOnOffButtonEnterPermitModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public bool ShowOnOffButtonExitPermitMode {
            get {
                return this.showOnOffButtonExitPermitModeField;
            }
            set {
                this.showOnOffButtonExitPermitModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowOnOffButtonExitPermitModeSpecified {
            get {
                return this.showOnOffButtonExitPermitModeFieldSpecified;
            }
            set {
                this.showOnOffButtonExitPermitModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public bool ShowPersonalData {
            get {
                return this.showPersonalDataField;
            }
            set {
                this.showPersonalDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowPersonalDataSpecified {
            get {
                return this.showPersonalDataFieldSpecified;
            }
            set {
                this.showPersonalDataFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public ShowPreviousVisitorMode ShowPreviousVisitorMode {
            get {
                return this.showPreviousVisitorModeField;
            }
            set {
                this.showPreviousVisitorModeField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ScreenLayou" +
        "t.CellContent.PhotoIdentification")]
    public partial class CellContentFotoIdentificationInfo : CellContentFotoIdentificationSaveData {
        
        private string accessPointDriverNameField;
        
        private System.Nullable<AcsAccessPointType> acsAccessPointTypeField;
        
        private bool acsAccessPointTypeFieldSpecified;
        
        private string cellIdField;
        
        private byte[] colorFieldField;
        
        private string colorFieldNameField;
        
        private System.Nullable<int> photoNumberField;
        
        private bool photoNumberFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string AccessPointDriverName {
            get {
                return this.accessPointDriverNameField;
            }
            set {
                this.accessPointDriverNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<AcsAccessPointType> AcsAccessPointType {
            get {
                return this.acsAccessPointTypeField;
            }
            set {
                this.acsAccessPointTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AcsAccessPointTypeSpecified {
            get {
                return this.acsAccessPointTypeFieldSpecified;
            }
            set {
                this.acsAccessPointTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CellId {
            get {
                return this.cellIdField;
            }
            set {
                this.cellIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=3)]
        public byte[] ColorField {
            get {
                return this.colorFieldField;
            }
            set {
                this.colorFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string ColorFieldName {
            get {
                return this.colorFieldNameField;
            }
            set {
                this.colorFieldNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<int> PhotoNumber {
            get {
                return this.photoNumberField;
            }
            set {
                this.photoNumberField = value;
            }
        }
        
        /// <remarks/>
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
}

namespace ScreenLayout {
    using System;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ScreenCellInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ScreenCellTreeInfo))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ScreenLayou" +
        "t")]
    public partial class ScreenCellSaveData {
        
        private string nameField;
        
        private ScreenScaleMode scaleModeField;
        
        private bool scaleModeFieldSpecified;
        
        private bool showNameField;
        
        private bool showNameFieldSpecified;
        
        private int xField;
        
        private bool xFieldSpecified;
        
        private int yField;
        
        private bool yFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ScreenScaleMode ScaleMode {
            get {
                return this.scaleModeField;
            }
            set {
                this.scaleModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScaleModeSpecified {
            get {
                return this.scaleModeFieldSpecified;
            }
            set {
                this.scaleModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool ShowName {
            get {
                return this.showNameField;
            }
            set {
                this.showNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowNameSpecified {
            get {
                return this.showNameFieldSpecified;
            }
            set {
                this.showNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XSpecified {
            get {
                return this.xFieldSpecified;
            }
            set {
                this.xFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ScreenLayou" +
        "t")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ScreenCellTreeInfo))]
    public partial class ScreenCellInfo : ScreenCellSaveData {
        
        private ScreenCellContentType contentTypeField;
        
        private bool contentTypeFieldSpecified;
        
        private string idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ScreenCellContentType ContentType {
            get {
                return this.contentTypeField;
            }
            set {
                this.contentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContentTypeSpecified {
            get {
                return this.contentTypeFieldSpecified;
            }
            set {
                this.contentTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ScreenLayou" +
        "t")]
    public partial class ScreenCellTreeInfo : ScreenCellInfo {
        
        private ScreenCellTreeInfo[] childrenField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        public ScreenCellTreeInfo[] Children {
            get {
                return this.childrenField;
            }
            set {
                this.childrenField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ScreenLayou" +
        "t")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ScreenLayoutInfo))]
    public partial class ScreenLayoutSaveData : object {
        
        private ScreenAspectRatio aspectRatioField;
        
        private bool aspectRatioFieldSpecified;
        
        private string nameField;
        
        private ScreenScaleMode scaleModeField;
        
        private bool scaleModeFieldSpecified;
        
        private bool showGridField;
        
        private bool showGridFieldSpecified;
        
        private bool showNameField;
        
        private bool showNameFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ScreenAspectRatio AspectRatio {
            get {
                return this.aspectRatioField;
            }
            set {
                this.aspectRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AspectRatioSpecified {
            get {
                return this.aspectRatioFieldSpecified;
            }
            set {
                this.aspectRatioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ScreenScaleMode ScaleMode {
            get {
                return this.scaleModeField;
            }
            set {
                this.scaleModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScaleModeSpecified {
            get {
                return this.scaleModeFieldSpecified;
            }
            set {
                this.scaleModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool ShowGrid {
            get {
                return this.showGridField;
            }
            set {
                this.showGridField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowGridSpecified {
            get {
                return this.showGridFieldSpecified;
            }
            set {
                this.showGridFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool ShowName {
            get {
                return this.showNameField;
            }
            set {
                this.showNameField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ScreenLayou" +
        "t")]
    public partial class ScreenLayoutInfo : ScreenLayoutSaveData {
        
        private string idField;
        
        private ScreenCellTreeInfo rootCellField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public ScreenCellTreeInfo RootCell {
            get {
                return this.rootCellField;
            }
            set {
                this.rootCellField = value;
            }
        }
    }
}

namespace Mifare {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Mifare" +
        "")]
    public partial class AccessBits {
        
        private bool c1Field;
        
        private bool c1FieldSpecified;
        
        private bool c2Field;
        
        private bool c2FieldSpecified;
        
        private bool c3Field;
        
        private bool c3FieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool C1 {
            get {
                return this.c1Field;
            }
            set {
                this.c1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C1Specified {
            get {
                return this.c1FieldSpecified;
            }
            set {
                this.c1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool C2 {
            get {
                return this.c2Field;
            }
            set {
                this.c2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C2Specified {
            get {
                return this.c2FieldSpecified;
            }
            set {
                this.c2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool C3 {
            get {
                return this.c3Field;
            }
            set {
                this.c3Field = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Mifare" +
        "")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MifareProfileFullInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MifareProfileFullSaveData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MifareProfileInfo))]
    public partial class MifareProfileSaveData : object {
        
        private SectorAuthentication authenticationModeField;
        
        private bool authenticationModeFieldSpecified;
        
        private string descriptionField;
        
        private string nameField;
        
        private ProfileType profileTypeField;
        
        private bool profileTypeFieldSpecified;
        
        private int sectorNumberField;
        
        private bool sectorNumberFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SectorAuthentication AuthenticationMode {
            get {
                return this.authenticationModeField;
            }
            set {
                this.authenticationModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuthenticationModeSpecified {
            get {
                return this.authenticationModeFieldSpecified;
            }
            set {
                this.authenticationModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ProfileType ProfileType {
            get {
                return this.profileTypeField;
            }
            set {
                this.profileTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProfileTypeSpecified {
            get {
                return this.profileTypeFieldSpecified;
            }
            set {
                this.profileTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int SectorNumber {
            get {
                return this.sectorNumberField;
            }
            set {
                this.sectorNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SectorNumberSpecified {
            get {
                return this.sectorNumberFieldSpecified;
            }
            set {
                this.sectorNumberFieldSpecified = value;
            }
        }
    }
}
