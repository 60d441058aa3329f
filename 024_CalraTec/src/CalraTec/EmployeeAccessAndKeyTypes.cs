/*
 * These classes carry work zones, work schedules, access levels, access keys with Finger
 * image/template data, vehicles, employees, organization assignments and CAN device
 * configurations. They hold field-backed properties and no other logic, and XmlSerializer reads
 * and writes them. XmlElement Order fixes the element sequence within each class, and a derived
 * class's elements come after its base's. XmlInclude lets a member typed as a base carry a listed
 * subclass, marked with xsi:type. Each value-type property is paired with an XmlIgnore'd Specified
 * flag: the value is written only when that flag is true, and deserialization sets the flag when
 * the element was present.
 */
namespace CalraTec {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.TimeT" +
        "racking")]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(WorkZoneSlimInfo))]
    public partial class WorkZoneSlimSaveData {
        
        /// <summary>
        /// Backs Description. IsNullable=true means a null here is written as an element marked
        /// xsi:nil rather than dropped, so a reader can tell an explicit null from an absent
        /// element.
        /// </summary>
        private string descriptionField;
        
        /// <summary>
        /// Backs Name, the second element (Order=1). Like Description, a null is written as
        /// xsi:nil.
        /// </summary>
        private string nameField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Description {
            get {
                // Returns the stored reference unchanged. No default is substituted, so an unread
                // or unset description comes back as null.
                return this.descriptionField;
            }
            set {
                // Stores any string as given, including null or empty. The value is not trimmed or
                // checked for length.
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.TimeT" +
        "racking")]
    public partial class WorkZoneSlimInfo : WorkZoneSlimSaveData {
        
        /// <summary>
        /// Id has no IsNullable, so a null Id leaves the element out entirely instead of writing
        /// xsi:nil. Its Order=0 applies only within this class: XmlSerializer writes the inherited
        /// Description and Name first, giving the sequence Description, Name, Id on the wire.
        /// </summary>
        private string idField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                // Plain read of the stored id. Nothing here checks that the string looks like an
                // identifier.
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.TimeT" +
        "racking")]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(WorkScheduleSlimInfo))]
    public partial class WorkScheduleSlimSaveData {
        
        /// <summary>
        /// Same shape as the work-zone pair. It is declared separately, so the two types get
        /// distinct XML type names even though their members match.
        /// </summary>
        private string descriptionField;
        
        /// <summary>
        /// Name follows Description (Order=1). A null is written as xsi:nil because of
        /// IsNullable=true.
        /// </summary>
        private string nameField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.TimeT" +
        "racking")]
    public partial class WorkScheduleSlimInfo : WorkScheduleSlimSaveData {
        
        /// <summary>
        /// Written after the inherited Description and Name. If it is null, the element is left out
        /// rather than sent as nil.
        /// </summary>
        private string idField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Acce" +
        "ssLevels")]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(AcsAccessLevelSlimInfo))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(AcsAccessLevelSimpleInfo))]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(AcsAccessLevelSaveData))]
    public partial class AcsAccessLevelSlimBase {
        
        /// <summary>
        /// Name is the only element this base contributes. Because of the XmlInclude list, a member
        /// typed as this base can carry any of the three listed subclasses, and each is written
        /// with an xsi:type marker naming the actual class.
        /// </summary>
        private string nameField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Name {
            get {
                // Returns the stored name. A null read back may mean the element was absent or was
                // xsi:nil, and this getter cannot tell those apart.
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Acce" +
        "ssLevels")]
    public partial class AcsAccessLevelSimpleInfo : AcsAccessLevelSlimBase {
        
        /// <summary>
        /// Written after the inherited Name. When null, the element is left out because IsNullable
        /// is not set.
        /// </summary>
        private string idField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.AcsK" +
        "eys")]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(AcsKeyInfo))]
    public partial class AcsKeySaveData {
        
        /// <summary>
        /// First of 17 elements (Order 0 through 16) in this class, which roughly follow
        /// alphabetical order, with EndDate at 3 and the Finger pairs at 4 through 13. A subclass
        /// adds its own elements after all 17.
        /// </summary>
        private string cardTypeIDField;
        
        /// <summary>
        /// Sits next to CardTypeID, but nothing in this class keeps the two consistent; each is
        /// stored and sent as given.
        /// </summary>
        private string cardTypeNameField;
        
        private string descriptionField;
        
        /// <summary>
        /// A nullable DateTime combined with EndDateSpecified and IsNullable=true has three states.
        /// If Specified is false, the element is left out. If Specified is true and the value is
        /// null, an xsi:nil element is sent. If Specified is true and a value is set, the date is
        /// written.
        /// </summary>
        private System.Nullable<System.DateTime> endDateField;
        
        /// <summary>
        /// Defaults to false, so a newly built object sends no EndDate even after EndDate has been
        /// set, unless this flag is also set to true.
        /// </summary>
        private bool endDateFieldSpecified;
        
        /// <summary>
        /// Raw bytes serialized as base64Binary text, which takes 4 characters per 3 bytes, rounded
        /// up. For example, a 300-byte array becomes 400 characters and a 301-byte array becomes
        /// 404. A null array is written as xsi:nil.
        /// </summary>
        private byte[] finger1_ImageField;
        
        /// <summary>
        /// Pairs with Finger1_Image at Order 5. Each finger takes two consecutive orders, image
        /// first, up to Finger5_Template at Order 13.
        /// </summary>
        private byte[] finger1_TemplateField;
        
        private byte[] finger2_ImageField;
        
        private byte[] finger2_TemplateField;
        
        private byte[] finger3_ImageField;
        
        private byte[] finger3_TemplateField;
        
        private byte[] finger4_ImageField;
        
        private byte[] finger4_TemplateField;
        
        private byte[] finger5_ImageField;
        
        private byte[] finger5_TemplateField;
        
        /// <summary>
        /// A long has no null state, so KeyNumberSpecified alone decides whether it is sent. For
        /// example, setting KeyNumber to 12345 while leaving the flag false sends no KeyNumber
        /// element at all.
        /// </summary>
        private long keyNumberField;
        
        /// <summary>
        /// Set to true by deserialization when a KeyNumber element was read. It stays false when
        /// the element was absent, and KeyNumber then keeps its default of 0.
        /// </summary>
        private bool keyNumberFieldSpecified;
        
        /// <summary>
        /// Name comes at Order 15, after KeyNumber and before StartDate. A null is written as
        /// xsi:nil.
        /// </summary>
        private string nameField;
        
        /// <summary>
        /// Last element of the class (Order 16). It follows the same three-state rule as EndDate,
        /// controlled by StartDateSpecified.
        /// </summary>
        private System.Nullable<System.DateTime> startDateField;
        
        private bool startDateFieldSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string CardTypeID {
            get {
                return this.cardTypeIDField;
            }
            set {
                this.cardTypeIDField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string CardTypeName {
            get {
                return this.cardTypeNameField;
            }
            set {
                this.cardTypeNameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<System.DateTime> EndDate {
            get {
                // Returns the stored value whatever the flag is, so a caller checking only EndDate
                // cannot tell a value that will be sent from one that will be left out.
                return this.endDateField;
            }
            set {
                // Setting EndDate does not touch EndDateSpecified. Callers must set both, or the
                // date is not written.
                this.endDateField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndDateSpecified {
            get {
                return this.endDateFieldSpecified;
            }
            set {
                // This flag is independent of EndDate. Setting it to true while EndDate is null is
                // how an explicit nil end date is sent.
                this.endDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=4)]
        public byte[] Finger1_Image {
            get {
                // Returns the same array instance that was stored, so changing its contents later
                // changes what gets serialized.
                return this.finger1_ImageField;
            }
            set {
                // Keeps the array reference as given. Length and contents are not checked, and an
                // empty array is written as an empty element rather than nil.
                this.finger1_ImageField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=5)]
        public byte[] Finger1_Template {
            get {
                return this.finger1_TemplateField;
            }
            set {
                this.finger1_TemplateField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=6)]
        public byte[] Finger2_Image {
            get {
                return this.finger2_ImageField;
            }
            set {
                this.finger2_ImageField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=7)]
        public byte[] Finger2_Template {
            get {
                return this.finger2_TemplateField;
            }
            set {
                this.finger2_TemplateField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=8)]
        public byte[] Finger3_Image {
            get {
                return this.finger3_ImageField;
            }
            set {
                this.finger3_ImageField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=9)]
        public byte[] Finger3_Template {
            get {
                return this.finger3_TemplateField;
            }
            set {
                this.finger3_TemplateField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=10)]
        public byte[] Finger4_Image {
            get {
                return this.finger4_ImageField;
            }
            set {
                this.finger4_ImageField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=11)]
        public byte[] Finger4_Template {
            get {
                return this.finger4_TemplateField;
            }
            set {
                this.finger4_TemplateField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=12)]
        public byte[] Finger5_Image {
            get {
                return this.finger5_ImageField;
            }
            set {
                this.finger5_ImageField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=13)]
        public byte[] Finger5_Template {
            get {
                return this.finger5_TemplateField;
            }
            set {
                this.finger5_TemplateField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public long KeyNumber {
            get {
                // Returns 0 when nothing was set or read. Check KeyNumberSpecified to tell a real
                // 0 from an absent value.
                return this.keyNumberField;
            }
            set {
                // Accepts the full long range, negatives included, and does not set
                // KeyNumberSpecified.
                this.keyNumberField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KeyNumberSpecified {
            get {
                return this.keyNumberFieldSpecified;
            }
            set {
                this.keyNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public System.Nullable<System.DateTime> StartDate {
            get {
                return this.startDateField;
            }
            set {
                // Stores the start date without comparing it to EndDate. No ordering between the
                // two is enforced in this class.
                this.startDateField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartDateSpecified {
            get {
                return this.startDateFieldSpecified;
            }
            set {
                this.startDateFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.AcsK" +
        "eys")]
    public partial class AcsKeyInfo : AcsKeySaveData {
        
        /// <summary>
        /// AcsKeyInfo's elements are written after all 17 inherited AcsKeySaveData elements, even
        /// though this one is Order=0. A null is written as xsi:nil.
        /// </summary>
        private string acsEmployeeIdField;
        
        /// <summary>
        /// A non-nullable DateTime, so it cannot carry nil. If the element was not read, the value
        /// stays DateTime.MinValue and only AssignmentModificationDateTimeSpecified reveals that.
        /// </summary>
        private System.DateTime assignmentModificationDateTimeField;
        
        /// <summary>
        /// Must be true for AssignmentModificationDateTime to be written. A default-constructed
        /// object leaves the element out.
        /// </summary>
        private bool assignmentModificationDateTimeFieldSpecified;
        
        /// <summary>
        /// An int with no null state. When IndexNumberSpecified is false, the default 0 stays local
        /// and is not sent.
        /// </summary>
        private int indexNumberField;
        
        private bool indexNumberFieldSpecified;
        
        /// <summary>
        /// A bool with a Specified flag has three wire outcomes: absent (flag false), an explicit
        /// false, or an explicit true. Setting IsLost to false is only sent as false when
        /// IsLostSpecified is also true.
        /// </summary>
        private bool isLostField;
        
        private bool isLostFieldSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string AcsEmployeeId {
            get {
                return this.acsEmployeeIdField;
            }
            set {
                this.acsEmployeeIdField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime AssignmentModificationDateTime {
            get {
                return this.assignmentModificationDateTimeField;
            }
            set {
                // Stores the DateTime as given. Its Kind (local, UTC or unspecified) is not
                // changed here, and XmlSerializer's text form reflects that Kind.
                this.assignmentModificationDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AssignmentModificationDateTimeSpecified {
            get {
                return this.assignmentModificationDateTimeFieldSpecified;
            }
            set {
                this.assignmentModificationDateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int IndexNumber {
            get {
                return this.indexNumberField;
            }
            set {
                // Any int is accepted. Negative values and duplicates across keys are not checked
                // in this class.
                this.indexNumberField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndexNumberSpecified {
            get {
                return this.indexNumberFieldSpecified;
            }
            set {
                this.indexNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool IsLost {
            get {
                return this.isLostField;
            }
            set {
                // Setting IsLost leaves IsLostSpecified unchanged. Both must be set for the value
                // to go out.
                this.isLostField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLostSpecified {
            get {
                return this.isLostFieldSpecified;
            }
            set {
                this.isLostFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/System")]
    public partial class TupleOfArrayOfguidArrayOfguid0dMmj3_Sh {
        
        /// <summary>
        /// Each string in this array is written as a guid item element in the arrays namespace, and
        /// the whole array is wrapped in an m_Item1 element. The strings are stored and sent
        /// without being parsed or checked here.
        /// </summary>
        private string[] m_Item1Field;
        
        /// <summary>
        /// The second array, wrapped in m_Item2 and written after m_Item1. Nothing links its length
        /// to m_Item1's, so the two arrays may differ in size.
        /// </summary>
        private string[] m_Item2Field;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        public string[] m_Item1 {
            get {
                // Returns the stored array. Null means the wrapper was absent or nil, while an
                // empty array means the wrapper was present with no items.
                return this.m_Item1Field;
            }
            set {
                // A null array is written as an xsi:nil wrapper because the XmlArray has
                // IsNullable=true. An empty array is written as an empty wrapper.
                this.m_Item1Field = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=1)]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        public string[] m_Item2 {
            get {
                return this.m_Item2Field;
            }
            set {
                this.m_Item2Field = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Veh" +
        "icle")]
    public partial class EmployeesVehicle {
        
        /// <summary>
        /// Follows the three-state pattern: left out unless EndDateTimeSpecified is true, and sent
        /// as nil when the flag is true but the value is null.
        /// </summary>
        private System.Nullable<System.DateTime> endDateTimeField;
        
        private bool endDateTimeFieldSpecified;
        
        /// <summary>
        /// ID is written between EndDateTime and IsDirty. A null ID drops the element because
        /// IsNullable is not set.
        /// </summary>
        private string idField;
        
        /// <summary>
        /// Stored and sent like any other bool. This class does not update it when other properties
        /// change.
        /// </summary>
        private bool isDirtyField;
        
        private bool isDirtyFieldSpecified;
        
        /// <summary>
        /// Written at Order 3. It has its own Specified flag, so a start date can be sent without
        /// an end date or the other way round.
        /// </summary>
        private System.Nullable<System.DateTime> startDateTimeField;
        
        private bool startDateTimeFieldSpecified;
        
        /// <summary>
        /// Sent only when UseCurrentDateTimeSpecified is true. Nothing here clears or overrides
        /// StartDateTime or EndDateTime when it is set.
        /// </summary>
        private bool useCurrentDateTimeField;
        
        private bool useCurrentDateTimeFieldSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<System.DateTime> EndDateTime {
            get {
                return this.endDateTimeField;
            }
            set {
                // Stores the value without comparing it to StartDateTime.
                this.endDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndDateTimeSpecified {
            get {
                return this.endDateTimeFieldSpecified;
            }
            set {
                this.endDateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IsDirty {
            get {
                return this.isDirtyField;
            }
            set {
                // Assigning IsDirty, true or false, does not send it until IsDirtySpecified is
                // also set.
                this.isDirtyField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDirtySpecified {
            get {
                return this.isDirtyFieldSpecified;
            }
            set {
                this.isDirtyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<System.DateTime> StartDateTime {
            get {
                return this.startDateTimeField;
            }
            set {
                this.startDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartDateTimeSpecified {
            get {
                return this.startDateTimeFieldSpecified;
            }
            set {
                this.startDateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool UseCurrentDateTime {
            get {
                return this.useCurrentDateTimeField;
            }
            set {
                // Stores the flag only. No date is computed from it in this class.
                this.useCurrentDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseCurrentDateTimeSpecified {
            get {
                return this.useCurrentDateTimeFieldSpecified;
            }
            set {
                this.useCurrentDateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Empl" +
        "oyees")]
    public partial class AcsEmployeeSaveData : AcsEmployeeFullBase {
        
        /// <summary>
        /// These elements are written after everything inherited from AcsEmployeeFullBase. A null
        /// EmployeePositionID is written as xsi:nil.
        /// </summary>
        private string employeePositionIDField;
        
        /// <summary>
        /// Sent only when IsChangeLockedSpecified is true. If the element is absent on read, the
        /// value stays false and the flag stays false.
        /// </summary>
        private bool isChangeLockedField;
        
        private bool isChangeLockedFieldSpecified;
        
        /// <summary>
        /// Follows the same bool and Specified pairing as IsChangeLocked, at Order 2.
        /// </summary>
        private bool isChangePinField;
        
        private bool isChangePinFieldSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string EmployeePositionID {
            get {
                return this.employeePositionIDField;
            }
            set {
                this.employeePositionIDField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool IsChangeLocked {
            get {
                return this.isChangeLockedField;
            }
            set {
                // Setting this does not mark IsChangeLockedSpecified. Set both for an explicit
                // false or true to be transmitted.
                this.isChangeLockedField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsChangeLockedSpecified {
            get {
                return this.isChangeLockedFieldSpecified;
            }
            set {
                this.isChangeLockedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IsChangePin {
            get {
                return this.isChangePinField;
            }
            set {
                // Stores the flag only. No other field changes when it is set.
                this.isChangePinField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsChangePinSpecified {
            get {
                return this.isChangePinFieldSpecified;
            }
            set {
                this.isChangePinFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.IncidentD" +
        "ictionaries")]
    public partial class Employee2OrganizationAssignment {
        
        /// <summary>
        /// Comment, ID and SubdivisionID are all written as xsi:nil when null.
        /// </summary>
        private string commentField;
        
        private string idField;
        
        /// <summary>
        /// OrganizationID is the only member of this class without IsNullable, so a null value
        /// leaves the element out instead of sending nil.
        /// </summary>
        private string organizationIDField;
        
        /// <summary>
        /// Stored independently of OrganizationID. No check ties a subdivision to its organization
        /// here.
        /// </summary>
        private string subdivisionIDField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string OrganizationID {
            get {
                return this.organizationIDField;
            }
            set {
                this.organizationIDField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string SubdivisionID {
            get {
                return this.subdivisionIDField;
            }
            set {
                this.subdivisionIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Empl" +
        "oyees")]
    public partial class EmployeesData {
        
        /// <summary>
        /// Because no XmlArrayItem name is given, each entry is written as an element named after
        /// its type, EmployeeCurentInfo. A null array becomes an xsi:nil wrapper, and an empty
        /// array becomes an empty wrapper.
        /// </summary>
        private EmployeeCurentInfo[] employeesField;
        
        /// <summary>
        /// Paging values are plain ints with Specified flags. If PageNumberSpecified is false,
        /// PageNumber is left out and keeps its default of 0 on read.
        /// </summary>
        private int pageNumberField;
        
        private bool pageNumberFieldSpecified;
        
        /// <summary>
        /// Like PageNumber, PageSize is not checked against the length of Employees or against
        /// TotalCount.
        /// </summary>
        private int pageSizeField;
        
        private bool pageSizeFieldSpecified;
        
        /// <summary>
        /// Stored as received. For example, TotalCount can be 250 while Employees holds 50 entries,
        /// and this class does not compare the two.
        /// </summary>
        private int totalCountField;
        
        private bool totalCountFieldSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        public EmployeeCurentInfo[] Employees {
            get {
                // Returns the stored array directly, so callers see the same instance the
                // serializer filled.
                return this.employeesField;
            }
            set {
                this.employeesField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int PageNumber {
            get {
                return this.pageNumberField;
            }
            set {
                this.pageNumberField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PageNumberSpecified {
            get {
                return this.pageNumberFieldSpecified;
            }
            set {
                // Deserialization sets this flag to true when a PageNumber element was present.
                this.pageNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int PageSize {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PageSizeSpecified {
            get {
                return this.pageSizeFieldSpecified;
            }
            set {
                this.pageSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int TotalCount {
            get {
                return this.totalCountField;
            }
            set {
                this.totalCountField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalCountSpecified {
            get {
                return this.totalCountFieldSpecified;
            }
            set {
                this.totalCountFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Empl" +
        "oyees")]
    public partial class EmployeeCurentInfo {
        
        /// <summary>
        /// EmployeeGroup, FIO and Position are free strings, each written as xsi:nil when null.
        /// </summary>
        private string employeeGroupField;
        
        private string fIOField;
        
        /// <summary>
        /// ID is written at Order 2 without IsNullable, so a null ID leaves the element out.
        /// </summary>
        private string idField;
        
        private string positionField;
        
        /// <summary>
        /// A nullable int with both IsNullable and a Specified flag. It is left out when
        /// TabNumberSpecified is false, sent as nil when the flag is true and the value is null,
        /// and otherwise sent as the number.
        /// </summary>
        private System.Nullable<int> tabNumberField;
        
        private bool tabNumberFieldSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string EmployeeGroup {
            get {
                return this.employeeGroupField;
            }
            set {
                this.employeeGroupField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string FIO {
            get {
                return this.fIOField;
            }
            set {
                this.fIOField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<int> TabNumber {
            get {
                return this.tabNumberField;
            }
            set {
                // Does not set TabNumberSpecified. A tab number assigned alone is not serialized.
                this.tabNumberField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TabNumberSpecified {
            get {
                return this.tabNumberFieldSpecified;
            }
            set {
                this.tabNumberFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="GetControllerConfigurationsResult.FailedConfig", Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDr" +
        "iversViaUsbConverter")]
    public partial class GetControllerConfigurationsResultFailedConfig {
        
        /// <summary>
        /// The XML type name is set explicitly with a dot, so it does not match this C# class name.
        /// Error is a free string, written as xsi:nil when null.
        /// </summary>
        private string errorField;
        
        /// <summary>
        /// The configuration this entry belongs to, written after Error. A null is sent as xsi:nil.
        /// </summary>
        private CanDeviceNetConfig netConfigField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public CanDeviceNetConfig NetConfig {
            get {
                return this.netConfigField;
            }
            set {
                this.netConfigField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDr" +
        "iversViaUsbConverter")]
    public partial class CanDeviceNetConfig {
        
        /// <summary>
        /// A byte holds 0 through 255. If the XML carries a value outside that range, such as 300,
        /// the conversion to byte fails and deserialization stops with an error.
        /// </summary>
        private byte busAddressField;
        
        private bool busAddressFieldSpecified;
        
        /// <summary>
        /// A nested object rather than a value type, so it has no Specified flag; null is written
        /// as xsi:nil.
        /// </summary>
        private CanConverterAddress converterAddressField;
        
        private LDriverFullInfo driverFullInfoField;
        
        /// <summary>
        /// The string HardwareType and the byte RawHardwareType are stored separately, and nothing
        /// in this class derives one from the other.
        /// </summary>
        private string hardwareTypeField;
        
        /// <summary>
        /// Sent only when IsEncryptedSpecified is true. This class only carries the flag and does
        /// no encryption.
        /// </summary>
        private bool isEncryptedField;
        
        private bool isEncryptedFieldSpecified;
        
        /// <summary>
        /// MajorVersion and MinorVersion are separate bytes, each 0 to 255, with separate Specified
        /// flags, so one can be sent without the other.
        /// </summary>
        private byte majorVersionField;
        
        private bool majorVersionFieldSpecified;
        
        private byte minorVersionField;
        
        private bool minorVersionFieldSpecified;
        
        /// <summary>
        /// A byte with its own Specified flag. It is left out unless RawHardwareTypeSpecified is
        /// true.
        /// </summary>
        private byte rawHardwareTypeField;
        
        private bool rawHardwareTypeFieldSpecified;
        
        /// <summary>
        /// A uint from 0 to 4294967295. Negative values in the XML fail to convert on read.
        /// </summary>
        private uint sIDField;
        
        private bool sIDFieldSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public byte BusAddress {
            get {
                // Returns 0 when BusAddress was never set or read. Check BusAddressSpecified to
                // tell a real 0 from an absent value.
                return this.busAddressField;
            }
            set {
                this.busAddressField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BusAddressSpecified {
            get {
                return this.busAddressFieldSpecified;
            }
            set {
                this.busAddressFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public CanConverterAddress ConverterAddress {
            get {
                return this.converterAddressField;
            }
            set {
                this.converterAddressField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public LDriverFullInfo DriverFullInfo {
            get {
                return this.driverFullInfoField;
            }
            set {
                this.driverFullInfoField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string HardwareType {
            get {
                return this.hardwareTypeField;
            }
            set {
                this.hardwareTypeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool IsEncrypted {
            get {
                return this.isEncryptedField;
            }
            set {
                this.isEncryptedField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEncryptedSpecified {
            get {
                return this.isEncryptedFieldSpecified;
            }
            set {
                this.isEncryptedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public byte MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MajorVersionSpecified {
            get {
                return this.majorVersionFieldSpecified;
            }
            set {
                this.majorVersionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public byte MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinorVersionSpecified {
            get {
                return this.minorVersionFieldSpecified;
            }
            set {
                this.minorVersionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public byte RawHardwareType {
            get {
                return this.rawHardwareTypeField;
            }
            set {
                this.rawHardwareTypeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RawHardwareTypeSpecified {
            get {
                return this.rawHardwareTypeFieldSpecified;
            }
            set {
                this.rawHardwareTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public uint SID {
            get {
                return this.sIDField;
            }
            set {
                this.sIDField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SIDSpecified {
            get {
                return this.sIDFieldSpecified;
            }
            set {
                this.sIDFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDr" +
        "iversViaUsbConverter")]
    public partial class CanConverterAddress {
        
        /// <summary>
        /// Tag, LanCanConverterAddress and UsbCanConverterAddress are stored separately. Nothing in
        /// this class ties the Tag value to which address is set, so both addresses, one of them,
        /// or neither may be present.
        /// </summary>
        private LanCanConverterAddress lanCanConverterAddressField;
        
        /// <summary>
        /// An enum value is written as its XML name. If the XML holds a name that
        /// CanConverterAddressTagEnum does not define, deserialization fails.
        /// </summary>
        private CanConverterAddressTagEnum tagField;
        
        /// <summary>
        /// When false, Tag is left out and the enum keeps its default value, and readers must not
        /// take that default as meaningful.
        /// </summary>
        private bool tagFieldSpecified;
        
        /// <summary>
        /// Written last (Order 2). It is a nested object, so a null is written as xsi:nil and no
        /// Specified flag is involved.
        /// </summary>
        private UsbCanConverterAddress usbCanConverterAddressField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public LanCanConverterAddress LanCanConverterAddress {
            get {
                return this.lanCanConverterAddressField;
            }
            set {
                this.lanCanConverterAddressField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CanConverterAddressTagEnum Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TagSpecified {
            get {
                return this.tagFieldSpecified;
            }
            set {
                this.tagFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public UsbCanConverterAddress UsbCanConverterAddress {
            get {
                return this.usbCanConverterAddressField;
            }
            set {
                this.usbCanConverterAddressField = value;
            }
        }
    }
}
