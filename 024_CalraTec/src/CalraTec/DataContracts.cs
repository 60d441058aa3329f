namespace CalraTec
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
    public enum ServerType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("DeviceServer")]
        DeviceServer = 0,

        [System.Xml.Serialization.XmlEnumAttribute("OperationCoordinator")]
        OperationCoordinator = 1,

        [System.Xml.Serialization.XmlEnumAttribute("DataServer")]
        DataServer = 2,

        [System.Xml.Serialization.XmlEnumAttribute("LNetworkServer")]
        LNetworkServer = 3,

        [System.Xml.Serialization.XmlEnumAttribute("ResourceBroker")]
        ResourceBroker = 4,

        [System.Xml.Serialization.XmlEnumAttribute("CloudDispatcher")]
        CloudDispatcher = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/System.Data")]
    public enum SqlDbType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("BigInt")]
        BigInt = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Binary")]
        Binary = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Bit")]
        Bit = 2,

        [System.Xml.Serialization.XmlEnumAttribute("Char")]
        Char = 3,

        [System.Xml.Serialization.XmlEnumAttribute("DateTime")]
        DateTime = 4,

        [System.Xml.Serialization.XmlEnumAttribute("Decimal")]
        Decimal = 5,

        [System.Xml.Serialization.XmlEnumAttribute("Float")]
        Float = 6,

        [System.Xml.Serialization.XmlEnumAttribute("Image")]
        Image = 7,

        [System.Xml.Serialization.XmlEnumAttribute("Int")]
        Int = 8,

        [System.Xml.Serialization.XmlEnumAttribute("Money")]
        Money = 9,

        [System.Xml.Serialization.XmlEnumAttribute("NChar")]
        NChar = 10,

        [System.Xml.Serialization.XmlEnumAttribute("NText")]
        NText = 11,

        [System.Xml.Serialization.XmlEnumAttribute("NVarChar")]
        NVarChar = 12,

        [System.Xml.Serialization.XmlEnumAttribute("Real")]
        Real = 13,

        [System.Xml.Serialization.XmlEnumAttribute("UniqueIdentifier")]
        UniqueIdentifier = 14,

        [System.Xml.Serialization.XmlEnumAttribute("SmallDateTime")]
        SmallDateTime = 15,

        [System.Xml.Serialization.XmlEnumAttribute("SmallInt")]
        SmallInt = 16,

        [System.Xml.Serialization.XmlEnumAttribute("SmallMoney")]
        SmallMoney = 17,

        [System.Xml.Serialization.XmlEnumAttribute("Text")]
        Text = 18,

        [System.Xml.Serialization.XmlEnumAttribute("Timestamp")]
        Timestamp = 19,

        [System.Xml.Serialization.XmlEnumAttribute("TinyInt")]
        TinyInt = 20,

        [System.Xml.Serialization.XmlEnumAttribute("VarBinary")]
        VarBinary = 21,

        [System.Xml.Serialization.XmlEnumAttribute("VarChar")]
        VarChar = 22,

        [System.Xml.Serialization.XmlEnumAttribute("Variant")]
        Variant = 23,

        [System.Xml.Serialization.XmlEnumAttribute("Xml")]
        Xml = 24,

        [System.Xml.Serialization.XmlEnumAttribute("Udt")]
        Udt = 25,

        [System.Xml.Serialization.XmlEnumAttribute("Structured")]
        Structured = 26,

        [System.Xml.Serialization.XmlEnumAttribute("Date")]
        Date = 27,

        [System.Xml.Serialization.XmlEnumAttribute("Time")]
        Time = 28,

        [System.Xml.Serialization.XmlEnumAttribute("DateTime2")]
        DateTime2 = 29,

        [System.Xml.Serialization.XmlEnumAttribute("DateTimeOffset")]
        DateTimeOffset = 30,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Mifar" +
        "e")]
    public enum ProfileTypeFilter : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("Mifare")]
        Mifare = 1,

        [System.Xml.Serialization.XmlEnumAttribute("GoogleAndroidPay")]
        GoogleAndroidPay = 2,

        [System.Xml.Serialization.XmlEnumAttribute("RusGuardAccessMobile")]
        RusGuardAccessMobile = 4,

        [System.Xml.Serialization.XmlEnumAttribute("All")]
        All = 8,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.Net.Services.Entities")]
    public enum StateType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("New")]
        New = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Deleting")]
        Deleting = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Modifying")]
        Modifying = 2,

        [System.Xml.Serialization.XmlEnumAttribute("ModifyingDeviceIdentificator")]
        ModifyingDeviceIdentificator = 3,

        [System.Xml.Serialization.XmlEnumAttribute("Unknown")]
        Unknown = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS." +
        "Employees")]
    public enum VehicleTypeSearch : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("Name")]
        Name = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Brand")]
        Brand = 1,

        [System.Xml.Serialization.XmlEnumAttribute("RegistrationNumber")]
        RegistrationNumber = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.E" +
        "mployees")]
    public enum SearchWay : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("FIO")]
        FIO = 0,

        [System.Xml.Serialization.XmlEnumAttribute("TableNumber")]
        TableNumber = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Keys")]
        Keys = 2,

        [System.Xml.Serialization.XmlEnumAttribute("Email")]
        Email = 3,

        [System.Xml.Serialization.XmlEnumAttribute("Phone")]
        Phone = 4,

        [System.Xml.Serialization.XmlEnumAttribute("Birthday")]
        Birthday = 5,

        [System.Xml.Serialization.XmlEnumAttribute("PassportNumber")]
        PassportNumber = 6,

        [System.Xml.Serialization.XmlEnumAttribute("AddField")]
        AddField = 7,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Securi" +
        "ty")]
    public enum UserSortedColumn : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("None")]
        None = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Login")]
        Login = 1,

        [System.Xml.Serialization.XmlEnumAttribute("FullName")]
        FullName = 2,

        [System.Xml.Serialization.XmlEnumAttribute("Description")]
        Description = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Workp" +
        "lace")]
    public enum WorkplaceModuleType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("EquipmentConfigurator")]
        EquipmentConfigurator = 0,

        [System.Xml.Serialization.XmlEnumAttribute("AcsConfigurator")]
        AcsConfigurator = 1,

        [System.Xml.Serialization.XmlEnumAttribute("WorkstationConfigurator")]
        WorkstationConfigurator = 2,

        [System.Xml.Serialization.XmlEnumAttribute("SystemConfigurator")]
        SystemConfigurator = 3,

        [System.Xml.Serialization.XmlEnumAttribute("Maps")]
        Maps = 4,

        [System.Xml.Serialization.XmlEnumAttribute("Reports")]
        Reports = 5,

        [System.Xml.Serialization.XmlEnumAttribute("PhotoIdentification")]
        PhotoIdentification = 6,

        [System.Xml.Serialization.XmlEnumAttribute("Statistics")]
        Statistics = 7,

        [System.Xml.Serialization.XmlEnumAttribute("VisitorsScoreboard")]
        VisitorsScoreboard = 8,

        [System.Xml.Serialization.XmlEnumAttribute("Administrator")]
        Administrator = 9,

        [System.Xml.Serialization.XmlEnumAttribute("Leader")]
        Leader = 10,

        [System.Xml.Serialization.XmlEnumAttribute("RemoteTerminal")]
        RemoteTerminal = 11,

        [System.Xml.Serialization.XmlEnumAttribute("Incidents")]
        Incidents = 12,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Reac" +
        "tion")]
    public enum ReactionActionType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("SendSMS")]
        SendSMS = 0,

        [System.Xml.Serialization.XmlEnumAttribute("SendEmail")]
        SendEmail = 1,

        [System.Xml.Serialization.XmlEnumAttribute("ExecuteProgram")]
        ExecuteProgram = 2,

        [System.Xml.Serialization.XmlEnumAttribute("RecordVideo")]
        RecordVideo = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Scre" +
        "enLayout")]
    public enum ScreenCellContentType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("None")]
        None = 0,

        [System.Xml.Serialization.XmlEnumAttribute("PhotoIdentification")]
        PhotoIdentification = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Camera")]
        Camera = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Stora" +
        "geState")]
    public enum StorageStateEnum : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("Add")]
        Add = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Change")]
        Change = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Delete")]
        Delete = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
    public enum SortOrder : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("None")]
        None = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Ascending")]
        Ascending = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Descending")]
        Descending = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Secur" +
        "ity")]
    public enum UserGroupSortedColumn : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("None")]
        None = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Name")]
        Name = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Description")]
        Description = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Secur" +
        "ity")]
    public enum UserGroupType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("Custom")]
        Custom = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Administrators")]
        Administrators = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
    public enum ResourceType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("Driver")]
        Driver = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Server")]
        Server = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Net")]
        Net = 2,

        [System.Xml.Serialization.XmlEnumAttribute("Zone")]
        Zone = 3,

        [System.Xml.Serialization.XmlEnumAttribute("CommonInterface")]
        CommonInterface = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Mifar" +
        "e")]
    public enum SectorAuthentication : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("ProtectionDataAndUID")]
        ProtectionDataAndUID = 0,

        [System.Xml.Serialization.XmlEnumAttribute("ProtectionData")]
        ProtectionData = 1,

        [System.Xml.Serialization.XmlEnumAttribute("ProtectionDataOrUID")]
        ProtectionDataOrUID = 2,

        [System.Xml.Serialization.XmlEnumAttribute("Sector")]
        Sector = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Addit" +
        "ionalFields")]
    public enum SavedFieldContext : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("None")]
        None = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Employee")]
        Employee = 2,

        [System.Xml.Serialization.XmlEnumAttribute("EmployeeGroup")]
        EmployeeGroup = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/RusGuard.Models")]
    public enum ViolationType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("PVTR")]
        PVTR = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Late")]
        Late = 1,

        [System.Xml.Serialization.XmlEnumAttribute("LessThanDailyAllowance")]
        LessThanDailyAllowance = 2,

        [System.Xml.Serialization.XmlEnumAttribute("EarlyDeparture")]
        EarlyDeparture = 3,

        [System.Xml.Serialization.XmlEnumAttribute("LongLunchBrake")]
        LongLunchBrake = 4,

        [System.Xml.Serialization.XmlEnumAttribute("AfterHours")]
        AfterHours = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log")]
    public enum TemperatureCheckState : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("NotRequired")]
        NotRequired = 0,

        [System.Xml.Serialization.XmlEnumAttribute("TemperatureSuccess")]
        TemperatureSuccess = 1,

        [System.Xml.Serialization.XmlEnumAttribute("TemperatureAbnormal")]
        TemperatureAbnormal = 2,

        [System.Xml.Serialization.XmlEnumAttribute("MaskNotDetected")]
        MaskNotDetected = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.TimeT" +
        "racking")]
    public enum WorkZonesAccessPointEventType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("Entry")]
        Entry = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Exit")]
        Exit = 1,

        [System.Xml.Serialization.XmlEnumAttribute("LastEntry")]
        LastEntry = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.TimeT" +
        "racking")]
    public enum WorkZonesAccessPointType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("Exit")]
        Exit = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Entry")]
        Entry = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.A" +
        "ccessLevels.AcsAccesPoints")]
    public enum ServerIdentificationType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("Face")]
        Face = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Vehicle")]
        Vehicle = 1,

        [System.Xml.Serialization.XmlEnumAttribute("AlcoFarme")]
        AlcoFarme = 2,

        [System.Xml.Serialization.XmlEnumAttribute("DailyAlcoholTestConfirmation")]
        DailyAlcoholTestConfirmation = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Stora" +
        "geState")]
    public enum RecognitionMarker : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("ISS")]
        ISS = 0,

        [System.Xml.Serialization.XmlEnumAttribute("NTEchLab")]
        NTEchLab = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Scre" +
        "enLayout")]
    public enum ScreenAspectRatio : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("AspectRatio16x9")]
        AspectRatio16x9 = 0,

        [System.Xml.Serialization.XmlEnumAttribute("AspectRatio16x10")]
        AspectRatio16x10 = 1,

        [System.Xml.Serialization.XmlEnumAttribute("AspectRatio4x3")]
        AspectRatio4x3 = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Scre" +
        "enLayout")]
    public enum ScreenScaleMode : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("Fit")]
        Fit = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Stretch")]
        Stretch = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Reac" +
        "tion")]
    public enum ReactionEventType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("EventsFromDevices")]
        EventsFromDevices = 0,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.V" +
        "ehicle")]
    public enum VehicleSortColumn : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("Name")]
        Name = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Brand")]
        Brand = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Color")]
        Color = 2,

        [System.Xml.Serialization.XmlEnumAttribute("Lock")]
        Lock = 3,

        [System.Xml.Serialization.XmlEnumAttribute("RegistrationNumber")]
        RegistrationNumber = 4,

        [System.Xml.Serialization.XmlEnumAttribute("GroupName")]
        GroupName = 5,

        [System.Xml.Serialization.XmlEnumAttribute("ModificationTime")]
        ModificationTime = 6,

        [System.Xml.Serialization.XmlEnumAttribute("CreationTime")]
        CreationTime = 7,

        [System.Xml.Serialization.XmlEnumAttribute("NameAndGroup")]
        NameAndGroup = 8,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.TimeT" +
        "racking")]
    public enum WorkZonesOwner : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("Parent")]
        Parent = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Self")]
        Self = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.TimeT" +
        "racking")]
    public enum WorkZoneSortedColumn : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("None")]
        None = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Name")]
        Name = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Description")]
        Description = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.TimeT" +
        "racking")]
    public enum WorkSchedulesOwner : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("Parent")]
        Parent = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Self")]
        Self = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.TimeT" +
        "racking")]
    public enum WorkScheduleSortedColumn : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("None")]
        None = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Name")]
        Name = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Description")]
        Description = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Scre" +
        "enLayout.CellContent.PhotoIdentification")]
    public enum ShowPreviousVisitorMode : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("None")]
        None = 0,

        [System.Xml.Serialization.XmlEnumAttribute("Right")]
        Right = 1,

        [System.Xml.Serialization.XmlEnumAttribute("Bottom")]
        Bottom = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Conta" +
        "ctInformation")]
    public enum SmtpEncryptionType : int {
        
        [System.Xml.Serialization.XmlEnumAttribute("NotRequired")]
        NotRequired = 0,

        [System.Xml.Serialization.XmlEnumAttribute("SSL")]
        SSL = 1,

        [System.Xml.Serialization.XmlEnumAttribute("TLS")]
        TLS = 2,

        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto = 3,
    }
}
