namespace CalraTec {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity.S" +
        "torageState")]
    public partial class DriverSettings {
        
        private bool? antipassbackField;
        
        private bool antipassbackFieldSpecified;
        
        private bool? cardPlusAlcoFrameField;
        
        private bool cardPlusAlcoFrameFieldSpecified;
        
        private bool? cardPlusFaceField;
        
        private bool cardPlusFaceFieldSpecified;
        
        private bool? cardPlusVehicleField;
        
        private bool cardPlusVehicleFieldSpecified;
        
        private ControllerIdentificationType controllerIdentificationField;
        
        private bool controllerIdentificationFieldSpecified;
        
        private bool? dailyAlcoholTestConfirmationField;
        
        private bool dailyAlcoholTestConfirmationFieldSpecified;
        
        private AcsDaySchedule dayScheduleField;
        
        private DoorRelays doorRelaysField;
        
        private bool? isConfirmingKeyField;
        
        private bool isConfirmingKeyFieldSpecified;
        
        private bool? isGuardOffModeOnField;
        
        private bool isGuardOffModeOnFieldSpecified;
        
        private bool? isGuardOnModeOnField;
        
        private bool isGuardOnModeOnFieldSpecified;
        
        private bool? isLockModeOnField;
        
        private bool isLockModeOnFieldSpecified;
        
        private bool? isMultiIdentificationField;
        
        private bool isMultiIdentificationFieldSpecified;
        
        private bool? isOpenForALongTimeModeOnField;
        
        private bool isOpenForALongTimeModeOnFieldSpecified;
        
        private MainIdentificationType mainIdentificationField;
        
        private bool mainIdentificationFieldSpecified;
        
        private AcsMultiDaySchedule multiDayScheduleField;
        
        private ServerIdentificationType[] orderedServerIdentificationField;
        
        private PassageByRuleOfTwoPersonsMode passageByRuleOfTwoPersonsModeField;
        
        private bool passageByRuleOfTwoPersonsModeFieldSpecified;
        
        private AcsScheduleType scheduleTypeField;
        
        private bool scheduleTypeFieldSpecified;
        
        private bool? useHolidaysAndTransfersField;
        
        private bool useHolidaysAndTransfersFieldSpecified;
        
        private AcsWeekScheduleFull weekScheduleField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public bool? Antipassback {
            get {
                return this.antipassbackField;
            }
            set {
                this.antipassbackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AntipassbackSpecified {
            get {
                return this.antipassbackFieldSpecified;
            }
            set {
                this.antipassbackFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public bool? CardPlusAlcoFrame {
            get {
                return this.cardPlusAlcoFrameField;
            }
            set {
                this.cardPlusAlcoFrameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CardPlusAlcoFrameSpecified {
            get {
                return this.cardPlusAlcoFrameFieldSpecified;
            }
            set {
                this.cardPlusAlcoFrameFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public bool? CardPlusFace {
            get {
                return this.cardPlusFaceField;
            }
            set {
                this.cardPlusFaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CardPlusFaceSpecified {
            get {
                return this.cardPlusFaceFieldSpecified;
            }
            set {
                this.cardPlusFaceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public bool? CardPlusVehicle {
            get {
                return this.cardPlusVehicleField;
            }
            set {
                this.cardPlusVehicleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CardPlusVehicleSpecified {
            get {
                return this.cardPlusVehicleFieldSpecified;
            }
            set {
                this.cardPlusVehicleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ControllerIdentificationType ControllerIdentification {
            get {
                return this.controllerIdentificationField;
            }
            set {
                this.controllerIdentificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ControllerIdentificationSpecified {
            get {
                return this.controllerIdentificationFieldSpecified;
            }
            set {
                this.controllerIdentificationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public bool? DailyAlcoholTestConfirmation {
            get {
                return this.dailyAlcoholTestConfirmationField;
            }
            set {
                this.dailyAlcoholTestConfirmationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DailyAlcoholTestConfirmationSpecified {
            get {
                return this.dailyAlcoholTestConfirmationFieldSpecified;
            }
            set {
                this.dailyAlcoholTestConfirmationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public AcsDaySchedule DaySchedule {
            get {
                return this.dayScheduleField;
            }
            set {
                this.dayScheduleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public DoorRelays DoorRelays {
            get {
                return this.doorRelaysField;
            }
            set {
                this.doorRelaysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public bool? IsConfirmingKey {
            get {
                return this.isConfirmingKeyField;
            }
            set {
                this.isConfirmingKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsConfirmingKeySpecified {
            get {
                return this.isConfirmingKeyFieldSpecified;
            }
            set {
                this.isConfirmingKeyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public bool? IsGuardOffModeOn {
            get {
                return this.isGuardOffModeOnField;
            }
            set {
                this.isGuardOffModeOnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsGuardOffModeOnSpecified {
            get {
                return this.isGuardOffModeOnFieldSpecified;
            }
            set {
                this.isGuardOffModeOnFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public bool? IsGuardOnModeOn {
            get {
                return this.isGuardOnModeOnField;
            }
            set {
                this.isGuardOnModeOnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsGuardOnModeOnSpecified {
            get {
                return this.isGuardOnModeOnFieldSpecified;
            }
            set {
                this.isGuardOnModeOnFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public bool? IsLockModeOn {
            get {
                return this.isLockModeOnField;
            }
            set {
                this.isLockModeOnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLockModeOnSpecified {
            get {
                return this.isLockModeOnFieldSpecified;
            }
            set {
                this.isLockModeOnFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public bool? IsMultiIdentification {
            get {
                return this.isMultiIdentificationField;
            }
            set {
                this.isMultiIdentificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsMultiIdentificationSpecified {
            get {
                return this.isMultiIdentificationFieldSpecified;
            }
            set {
                this.isMultiIdentificationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public bool? IsOpenForALongTimeModeOn {
            get {
                return this.isOpenForALongTimeModeOnField;
            }
            set {
                this.isOpenForALongTimeModeOnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsOpenForALongTimeModeOnSpecified {
            get {
                return this.isOpenForALongTimeModeOnFieldSpecified;
            }
            set {
                this.isOpenForALongTimeModeOnFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public MainIdentificationType MainIdentification {
            get {
                return this.mainIdentificationField;
            }
            set {
                this.mainIdentificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MainIdentificationSpecified {
            get {
                return this.mainIdentificationFieldSpecified;
            }
            set {
                this.mainIdentificationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public AcsMultiDaySchedule MultiDaySchedule {
            get {
                return this.multiDayScheduleField;
            }
            set {
                this.multiDayScheduleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=16)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
            ".ACS.AccessLevels.AcsAccesPoints", IsNullable=false)]
        public ServerIdentificationType[] OrderedServerIdentification {
            get {
                return this.orderedServerIdentificationField;
            }
            set {
                this.orderedServerIdentificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public PassageByRuleOfTwoPersonsMode PassageByRuleOfTwoPersonsMode {
            get {
                return this.passageByRuleOfTwoPersonsModeField;
            }
            set {
                this.passageByRuleOfTwoPersonsModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PassageByRuleOfTwoPersonsModeSpecified {
            get {
                return this.passageByRuleOfTwoPersonsModeFieldSpecified;
            }
            set {
                this.passageByRuleOfTwoPersonsModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public AcsScheduleType ScheduleType {
            get {
                return this.scheduleTypeField;
            }
            set {
                this.scheduleTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScheduleTypeSpecified {
            get {
                return this.scheduleTypeFieldSpecified;
            }
            set {
                this.scheduleTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public bool? UseHolidaysAndTransfers {
            get {
                return this.useHolidaysAndTransfersField;
            }
            set {
                this.useHolidaysAndTransfersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseHolidaysAndTransfersSpecified {
            get {
                return this.useHolidaysAndTransfersFieldSpecified;
            }
            set {
                this.useHolidaysAndTransfersFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public AcsWeekScheduleFull WeekSchedule {
            get {
                return this.weekScheduleField;
            }
            set {
                this.weekScheduleField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
        ".ACS.Schedule")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AcsDaySchedule))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AcsWeekScheduleFull))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AcsWeekScheduleSlim))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AcsMultiDaySchedule))]
    public partial class AcsScheduleBase {
        
        private AcsScheduleBuiltInType builtInTypeField;
        
        private bool builtInTypeFieldSpecified;
        
        private string commentField;
        
        private string idField;
        
        private bool isRemovedField;
        
        private bool isRemovedFieldSpecified;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AcsScheduleBuiltInType BuiltInType {
            get {
                return this.builtInTypeField;
            }
            set {
                this.builtInTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BuiltInTypeSpecified {
            get {
                return this.builtInTypeFieldSpecified;
            }
            set {
                this.builtInTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool IsRemoved {
            get {
                return this.isRemovedField;
            }
            set {
                this.isRemovedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsRemovedSpecified {
            get {
                return this.isRemovedFieldSpecified;
            }
            set {
                this.isRemovedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
        ".ACS.Schedule")]
    public partial class AcsDaySchedule : AcsScheduleBase {
        
        private RGDayIntervals dayIntervalsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public RGDayIntervals DayIntervals {
            get {
                return this.dayIntervalsField;
            }
            set {
                this.dayIntervalsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
        ".ACS.Schedule")]
    public partial class RGDayIntervals {
        
        private RGTimeInterval[] timeIntervalsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public RGTimeInterval[] TimeIntervals {
            get {
                return this.timeIntervalsField;
            }
            set {
                this.timeIntervalsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
        ".ACS.Schedule")]
    public partial class RGTimeInterval {
        
        private TimeOfDay endTimeField;
        
        private AcsTimeIntervalType intervalTypeField;
        
        private bool intervalTypeFieldSpecified;
        
        private TimeOfDay startTimeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TimeOfDay EndTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AcsTimeIntervalType IntervalType {
            get {
                return this.intervalTypeField;
            }
            set {
                this.intervalTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntervalTypeSpecified {
            get {
                return this.intervalTypeFieldSpecified;
            }
            set {
                this.intervalTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TimeOfDay StartTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity")]
    public partial class TimeOfDay {
        
        private int _hoursField;
        
        private int _minutesField;
        
        private int _secondsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int _hours {
            get {
                return this._hoursField;
            }
            set {
                this._hoursField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int _minutes {
            get {
                return this._minutesField;
            }
            set {
                this._minutesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int _seconds {
            get {
                return this._secondsField;
            }
            set {
                this._secondsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
        ".ACS.Schedule")]
    public partial class AcsWeekScheduleFull : AcsScheduleBase {
        
        private AcsWeekFull[] weeksField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        public AcsWeekFull[] Weeks {
            get {
                return this.weeksField;
            }
            set {
                this.weeksField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
        ".ACS.Schedule")]
    public partial class AcsWeekFull {
        
        private AcsDaySchedule fridayField;
        
        private AcsDaySchedule mondayField;
        
        private AcsDaySchedule saturdayField;
        
        private AcsDaySchedule sundayField;
        
        private AcsDaySchedule thursdayField;
        
        private AcsDaySchedule tuesdayField;

        private AcsDaySchedule wednesdayField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public AcsDaySchedule Friday {
            get {
                return this.fridayField;
            }
            set {
                this.fridayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public AcsDaySchedule Monday {
            get {
                return this.mondayField;
            }
            set {
                this.mondayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public AcsDaySchedule Saturday {
            get {
                return this.saturdayField;
            }
            set {
                this.saturdayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public AcsDaySchedule Sunday {
            get {
                return this.sundayField;
            }
            set {
                this.sundayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public AcsDaySchedule Thursday {
            get {
                return this.thursdayField;
            }
            set {
                this.thursdayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public AcsDaySchedule Tuesday {
            get {
                return this.tuesdayField;
            }
            set {
                this.tuesdayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public AcsDaySchedule Wednesday {
            get {
                return this.wednesdayField;
            }
            set {
                this.wednesdayField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
        ".ACS.Schedule")]
    public partial class AcsWeekScheduleSlim : AcsScheduleBase {
        
        private AcsWeekSlim[] weeksField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        public AcsWeekSlim[] Weeks {
            get {
                return this.weeksField;
            }
            set {
                this.weeksField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
        ".ACS.Schedule")]
    public partial class AcsWeekSlim {
        
        private string fridayField;
        
        private string mondayField;
        
        private string saturdayField;
        
        private string sundayField;
        
        private string thursdayField;
        
        private string tuesdayField;

        private string wednesdayField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Friday {
            get {
                return this.fridayField;
            }
            set {
                this.fridayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Monday {
            get {
                return this.mondayField;
            }
            set {
                this.mondayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Saturday {
            get {
                return this.saturdayField;
            }
            set {
                this.saturdayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Sunday {
            get {
                return this.sundayField;
            }
            set {
                this.sundayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Thursday {
            get {
                return this.thursdayField;
            }
            set {
                this.thursdayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Tuesday {
            get {
                return this.tuesdayField;
            }
            set {
                this.tuesdayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Wednesday {
            get {
                return this.wednesdayField;
            }
            set {
                this.wednesdayField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
        ".ACS.Schedule")]
    public partial class AcsMultiDaySchedule : AcsScheduleBase {
        
        private RGDayIntervals[] dayIntervalsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        public RGDayIntervals[] DayIntervals {
            get {
                return this.dayIntervalsField;
            }
            set {
                this.dayIntervalsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Entity" +
        ".StorageState")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LKeyInfo))]
    public partial class LStateBase {
        
        private StorageStateEnum stateField;
        
        private bool stateFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public StorageStateEnum State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
    }
}
