using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace CalraTec
{
    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum OperationType
    {
        MethodInvoke = 0
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum OperationResultType
    {
        Success = 0,
        Fault = 1
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.IvidionCamera")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum CameraProductType
    {
        Branorel = 0,
        Panasonic = 1,
        ISS = 2,
        NUUO = 3,
        NtechLab = 4,
        Trassir = 5
    }

    [Serializable]
    [Flags]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum ProcessingData
    {
        Keys = 1,

        Faces = 1 << 1,

        All = 1 << 2
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Report.Incidents")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum Extension
    {
        Word = 0,

        Excel = 1
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum FaceSourceType
    {
        Image = 0,
        Camera = 1
    }

    [Serializable]
    [XmlType(TypeName = "CanConverterAddress.TagEnum", Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.CanDriversViaUsbConverter")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum CanConverterAddressTagEnum
    {
        Usb = 0,
        Lan = 1
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.CardType")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum CardTypeSortedColumn
    {
        None = 0,
        Name = 1,
        Comment = 2
    }

    [Serializable]
    [Flags]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.AccessLevels.AcsAccesPoints")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum ControllerIdentificationType
    {
        None = 1,
        Face = 2,
        Vehicle = 4,
        Alco = 8,
        Finger = 16
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.StorageState")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum CustomizableDayType
    {
        Holiday = 0,
        Transfer = 1
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.TimeTracking")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum DayForm
    {
        Weekday = 0,
        Weekend = 1,
        Holiday = 2
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.TimeTracking")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum DayMode
    {
        Absent = 0,
        ByThePresence = 1,
        OnSchedule = 2
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum DeviceStateEnum
    {
        OK = 0,
        Malfunction = 1,
        WrongDriverType = 2,
        Activating = 3,
        Shutdowning = 4,
        Shutdowned = 5
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.IncidentDictionaries")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum DictionaryElementSortedColumn
    {
        None = 0,
        Name = 1,
        Description = 2
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.IncidentDictionaries")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum DictionaryType
    {
        DocumentType = 0,
        Significance = 1,
        Position = 2,
        Location = 3,
        LocationClarification = 4,
        SecurityGroup = 5,
        IncidentType = 6,
        IncidentNature = 7,
        TheftMethod = 8,
        Organization = 9,
        Subdivision = 10,
        StatusOfPerson = 11,
        Punishment = 12,
        Detention = 13,
        WhoTransferredWealth = 14,
        WhoTransferredDocument = 15,
        WhoTransferredDecisionDocument = 16,
        PersonalDocumentType = 17,
        DecisionDocumentType = 18,
        FinalPunishment = 19,
        ExtraFinalPunishment = 20,
        Measure = 21,
        Tangibles = 22,
        OrganizationType = 23,
        VehicleType = 24,
        Branch = 25
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum DocumentType
    {
        Passport = 0,
        DriverLicense = 1,
        ForeignPassport = 2
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ContactInformation")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum EmailAddressOwner
    {
        Employee = 0
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Mifare")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum EmissionProtectionLevel
    {
        SL1 = 0,
        SL3 = 1
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.AlcoGroup")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum EmployeeAssignmentType
    {
        Manual = 0,
        Auto = 1
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum EmployeeGroupType
    {
        None = 0,
        GuestGroup = 1,
        Violators = 2
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum EmployeeImageType
    {
        Photo = 0,
        PassportImage = 1,
        DriverLicenseImage = 2,
        ForeignPassportImage = 3
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum EmployeePositionSortedColumn
    {
        None = 0,
        Name = 1,
        Comment = 2,
        Code = 3
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum EmployeeSortedColumn
    {
        None = 0,
        FullName = 1,
        LastName = 2,
        FirstName = 3,
        SecondName = 4,
        TabNumber = 5,
        Position = 6,
        Satatus = 7,
        FirstKey = 8,
        SecondKey = 9,
        AccessLevel = 10,
        WorkSchedule = 11,
        WorkZone = 12,
        IsPhotoAny = 13,
        GroupPath = 14,
        ModificationDateTime = 15,
        CreationDateTime = 16
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum EmployeesSortedColumn
    {
        None = 0,
        ID = 1,
        FIO = 2,
        EmployeeGroup = 3,
        Position = 4,
        TabNumber = 5
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum EntryType
    {
        Enter = 0,
        Exit = 1
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum FaceCheckState
    {
        NotRequired = 0,
        FaceRecognized = 1,
        FaceNotRecognized = 2,
        FaceSoftMode = 3
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Workplace")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum FavoriteType
    {
        Workplace = 0,
        User = 1
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.AdditionalFields")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum FieldType
    {
        String = 0,
        Integer = 1,
        Double = 2,
        DateTime = 3,
        Color = 4,
        List = 5
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Employees")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum GroupTypeSearch
    {
        Name = 0,
        Code = 1,
        Description = 2
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.IncidentDictionaries")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum IncidentSortedColumn
    {
        None = 0,
        DateTime = 1,
        Date = 2,
        Time = 3,
        IsIncludeToReport = 4,
        SignificanceName = 5,
        DocumentNumber = 6,
        DocumentTypeName = 7,
        SecurityGroupName = 8,
        BranchName = 9,
        Location = 10,
        LocationClarification = 11,
        EmployeeFullName = 12
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum LinkType
    {
        NetworkToSubnetwork = 0,
        ZoneToDriver = 1
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum LogMessageContentDataType
    {
        BranoRelLocalArchiveRecord = 0,
        BranoRelAccountArchiveRecord = 1,
        PanasonicArchveRecord = 2,
        ISSArchiveRecord = 3,
        NUUOArchiveRecord = 4,
        TrassirArchiveRecord = 5
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum LogMessageSortedColumn
    {
        None = 0,
        Id = 1,
        DateTime = 2,
        LogMessageType = 3,
        LogMessageSubType = 4,
        Message = 5,
        Details = 6
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum LogMsgSubType
    {
        ControllerReload = 0,
        DeviceStateChanged = 1,
        DriverMethodCall = 2,
        ControllerTamperAlarm = 3,
        ControllerTamperNorm = 4,
        ControllerPowerNorm = 5,
        ControllerPowerBackup = 6,
        ControllerAccumulatorNorm = 7,
        ControllerAccumulatorDischarged = 8,
        ControllerPowerChannelShortCircuit = 9,
        ControllerPowerChannelEndShortCircuit = 10,
        ControllerHardwareFailure = 11,
        AccessPointAlarm = 12,
        AccessPointBroken = 13,
        AccessPointArmedGuard = 14,
        AccessPointDisarmedGuard = 15,
        AccessPointBlocked = 16,
        AccessPointUnblocked = 17,
        AccessPointArmGuardDeniedAccess = 18,
        AccessPointBlockDeniedAccess = 19,
        AccessPointArmGuardDeniedSensor = 20,
        AccessPointEmergencyOpened = 21,
        AccessPointEmergencyEnd = 22,
        AccessPointEmergencyEndDeniedButton = 23,
        AccessPointPassDenied = 24,
        AccessPointKeyQuery = 25,
        AccessPointEntry = 26,
        AccessPointExit = 27,
        AccessPointExitByCardReceiver = 28,
        AccessPointPassUnknown = 29,
        AccessPointFirstPersonEntry = 30,
        AccessPointFirstPersonExit = 31,
        AccessPointFirstPersonExitByCardReceiver = 32,
        AccessPointFirstPersonPassUnknown = 33,
        AccessPointSecondPersonEntry = 34,
        AccessPointSecondPersonExit = 35,
        AccessPointSecondPersonExitByCardReceiver = 36,
        AccessPointSecondPersonPassUnknown = 37,
        AccessPointPassRefused = 38,
        AccessPointEnteredPinUnderCompulsion = 39,
        AccessPointDoorLeftOpened = 40,
        AccessPointDoorLongOpened = 41,
        AccessPointDoorLongOpenedEnd = 42,
        AccessPointNotReceivedPermissionToPass = 43,
        AccessPointButtonPressed = 44,
        AccessPointOnGuardDelayStarted = 45,
        AccessPointSirenOn = 46,
        AccessPointSirenOff = 47,
        AccessPointCardReaderTamperAlert = 48,
        AccessPointCardReaderTamperNorm = 49,
        DriverActivated = 50,
        DriverDeactivated = 51,
        DeviceOnline = 52,
        DeviceOffline = 53,
        AccessPointCardReaderContainerFull = 54,
        AccessPointEndBroken = 55,
        AccessPointAlarmDelayStarted = 56,
        AccessPointDoorClosed = 57,
        ConverterNotFound = 58,
        ConverterNoDevicesOnCanBus = 59,
        ConverterOk = 60,
        AccessPointArmedGuardByKey = 61,
        AccessPointDisarmedGuardByKey = 62,
        AccessPointBlockedByKey = 63,
        AccessPointUnblockedByKey = 64,
        AccessPointArmGuardDeniedSensorByKey = 65,
        AccessPointEntryByKey = 66,
        AccessPointExitByKey = 67,
        AccessPointPassUnknownByKey = 68,
        AccessPointPassRefusedByKey = 69,
        AccessPointDoorLongOpenedByKey = 70,
        AccessPointDoorLongOpenedEndByKey = 71,
        AccessPointOnGuardDelayStartedByKey = 72,
        AccessPointDoorLeftOpenedByKey = 73,
        AccessPointDoorClosedByKey = 74,
        AccessPointKeyAppliedEntry = 75,
        AccessPointKeyAppliedExit = 76,
        GateCarPassDenied = 77,
        GateCarKeyAppliedEntry = 78,
        GateCarKeyAppliedExit = 79,
        GateCarKeyQuery = 80,
        GateCarEntry = 81,
        GateCarExit = 82,
        GateCarExitByCardReceiver = 83,
        GateCarPassUnknown = 84,
        GateCarEntryByKey = 85,
        GateCarExitByKey = 86,
        GateCarPassUnknownByKey = 87,
        GateCarFirstPersonEntry = 88,
        GateCarFirstPersonExit = 89,
        GateCarFirstPersonExitByCardReceiver = 90,
        GateCarFirstPersonPassUnknown = 91,
        GateCarSecondPersonEntry = 92,
        GateCarSecondPersonExit = 93,
        GateCarSecondPersonExitByCardReceiver = 94,
        GateCarSecondPersonPassUnknown = 95,
        GateCarPassRefused = 96,
        GateCarPassRefusedByKey = 97,
        GateCarArrived = 98,
        Fire = 99,
        AttentionFireWarning = 100,
        FireEquipmentFault = 101,
        PenetrationAlarm = 102,
        TrainBreak = 103,
        ElecticNetworkCrash = 104,
        ElectricNetworkRestored = 105,
        TemperatureIncrease = 106,
        NormalTemperature = 107,
        InputAlarm = 108,
        OutputShortCurcuit = 109,
        OutputBreak = 110,
        OutputOff = 111,
        OutputOn = 112,
        OutputRestoration = 113,
        OutputStateChanged = 114,
        DeviceCaseOpened = 115,
        DeviceCaseClosed = 116,
        VoiceNotificationOn = 117,
        VoiceNotificationOff = 118,
        ValveReady = 119,
        ValveFault = 120,
        ValveError = 121,
        ValveRestoration = 122,
        TrainParametersError = 123,
        TrainOff = 124,
        TrainOn = 125,
        DPLS1NotConnected = 126,
        DPLS2NotConnected = 127,
        DPLS1ConnectionRestored = 128,
        DPLS2ConnectionRestored = 129,
        DPLSShortCircuit = 130,
        DPLSCrash = 131,
        TrainShortCircuit = 132,
        SensorTriggered = 133,
        SDUTriggered = 134,
        SDUFault = 135,
        ConnectionLost = 136,
        ConnectionRestored = 137,
        PumpOn = 138,
        PumpOff = 139,
        StartCircuitOperation = 140,
        FaultFireFighting = 141,
        AutomaticStartDelay = 142,
        Extinguishing = 143,
        EmergencyASPTStart = 144,
        StartAUP = 145,
        BlockStartAUP = 146,
        AutomaticOn = 147,
        AutomaticOff = 148,
        StopAUP = 149,
        AutomaticTestError = 150,
        ManualTest = 151,
        PowerCrash = 152,
        AKBTestError = 153,
        AKBDischarged = 154,
        BatteryFault = 155,
        RIPChargerFault = 156,
        RIPOverload = 157,
        RIPNotOverload = 158,
        RIPChargerRestoration = 159,
        PowerRestoration = 160,
        BatteryRestoration = 161,
        RIPOff = 162,
        RIPOn = 163,
        DeviceRestart = 164,
        NeedMaintenance = 165,
        RS485Off = 166,
        RS485Restored = 167,
        TrainDisturbance = 168,
        TrainRestoration = 169,
        StopTrainAlarm = 170,
        TrainDisarmed = 171,
        ThermometerRestoration = 172,
        AlarmWaterLevelIncrease = 173,
        AlarmWaterLevelDecrease = 174,
        WaterLevelIncrease = 175,
        NormalWaterLevel = 176,
        WaterLevelDecrease = 177,
        SilentAlarm = 178,
        DPLSRestoration = 179,
        FireEquipmentNormRestoration = 180,
        LowTemperature = 181,
        UnknownDevice = 182,
        ControlRestoration = 183,
        TrainOnDelay = 184,
        TrainArmed = 185,
        Identification = 186,
        TechTrainRestoration = 187,
        TechTrainDisturbance = 188,
        ThermometerFault = 189,
        TechTrainDisturbance2 = 190,
        FailedTrainOn = 191,
        InnerZoneRestored = 192,
        DepartmentArmed = 193,
        DepartmentDisarmed = 194,
        OrionRelayOn = 195,
        OrionRelayOff = 196,
        AccessPointEmegancyExitButton = 197,
        AccessPointEmegancyExitButtonEnd = 198,
        DoorOpenDenied = 199,
        DoorOpen = 200,
        InvalidDoorNumber = 201,
        CommunicationModuleRestored = 202,
        NewModule = 203,
        NoCommunicationModule = 204,
        ImpossibleKeyOperation = 205,
        ImpossibleOpenDoor = 206,
        BreathalyzerCheckSuccessful = 207,
        VerificationTimeExpired = 208,
        TimeIntervalProhibition = 209,
        DataAuthenticationError = 210,
        CardAuthorizationError = 211,
        EnabledOperatorControl = 212,
        DisabledOperatorControl = 213,
        ReaderTamperAlert = 214,
        ReaderTamperNorm = 215,
        ReaderConnectionLost = 216,
        ReaderConnectionRestored = 217,
        RusgardFacePhotoProcessing = 218,
        BiometricDeviceConnectionLost = 219,
        BiometricDeviceConnectionRestored = 220,
        BiometricAutentificationError = 221,
        ControllerKeyProcessingError = 222,
        BiometricVerificationError = 223,
        AccessPointFaceEntry = 224,
        GateFaceEntry = 225,
        AccessPointFaceExit = 226,
        GateFaceExit = 227,
        AccessPointFaceExitByCardReceiver = 228,
        GateFaceExitByCardReceiver = 229,
        AccessPointFaceEntryRefused = 230,
        GateFaceEntryRefused = 231,
        AccessPointFaceExitRefused = 232,
        GateFaceExitRefused = 233,
        AccessPointFaceExitRefusedByCardReceiver = 234,
        GateFaceExitRefusedByCardReceiver = 235,
        AccessPointEntryDeniedNoConfirmFace = 236,
        GateFaceEntryDeniedNoConfirmFace = 237,
        AccessPointFaceExitDeniedNoConfirmFace = 238,
        GateFaceExitDeniedNoConfirmFace = 239,
        KeyKeeper_DoorOpenByKeyOrOperator = 240,
        KeyKeeper_OpenByEmployee = 241,
        KeyKeeper_DoorLeftOpen = 242,
        KeyKeeper_DoorClosedNoInfoWhoOpen = 243,
        KeyKeeper_DoorClosed = 244,
        KeyKeeper_DoorAccessDenyUnknownKey = 245,
        KeyKeeper_DoorAccessDenyNoPermission = 246,
        KeyKeeper_DoorOpenedKeyAccessDenyUnknownKey = 247,
        KeyKeeper_DoorOpenedKeyAccessDenyNoPermission = 248,
        KeyKeeper_EmployeeGaveKey = 249,
        KeyKeeper_EmployeeGaveUnknownKey = 250,
        KeyKeeper_EmployeeGaveUnknownThing = 251,
        KeyKeeper_UnknownEmployeeGaveKey = 252,
        KeyKeeper_UnknownEmployeeGaveUnknownKey = 253,
        KeyKeeper_UnknownEmployeeGaveUnknownThing = 254,
        KeyKeeper_EmployeeTakeKey = 255,
        KeyKeeper_EmployeeTakeUnknownKey = 256,
        KeyKeeper_EmployeeTakeUnknownThing = 257,
        KeyKeeper_UnknownEmployeeTakeKey = 258,
        KeyKeeper_UnknownEmployeeTakeUnknownKey = 259,
        KeyKeeper_UnknownEmployeeTakeUnknownThing = 260,
        KeyKeeper_SlotConnected = 261,
        KeyKeeper_SlotDisconnected = 262
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum LogMsgType
    {
        Information = 0,
        Warning = 1,
        Error = 2,
        Alarm = 3
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum LogSubjectType
    {
        None = 0,
        Operator = 1,
        OperatorGroup = 2,
        Employee = 3,
        EmployeeGroup = 4
    }

    [Serializable]
    [Flags]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.AccessLevels.AcsAccesPoints")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum MainIdentificationType
    {
        None = 1,
        Card = 2,
        FaceSourceServer = 4,
        FaceSourceController = 8
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Driver.NTechLab")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum NTechLabConfigSyncState
    {
        Ok = 0,
        ServiceNotAvailable = 1,
        InvalidCredentials = 2,
        ApiCallError = 3
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.StorageState")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum NameFormatType
    {
        Empty = 0,
        Format1 = 1,
        Format2 = 2,
        Format3 = 3,
        Format4 = 4,
        Format5 = 5
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.AdditionalFields")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum OwnerFieldType
    {
        Employee = 0
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Folder")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum OwnerType
    {
        AccessLevel = 0
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.UserPass")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum PassBackgroundType
    {
        None = 0,
        Color = 1,
        Image = 2
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.AccessLevels.AcsAccesPoints")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum PassageByRuleOfTwoPersonsMode
    {
        Off = 0,
        FirstPerson = 1,
        SecondPerson = 2,
        DoublePass = 3
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ContactInformation")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum PhoneNumberOwner
    {
        Employee = 0
    }

    [Serializable]
    [Flags]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.AdditionalFields")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum PhotoMarker
    {
        None = 1,
        Biometric = 2
    }

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Mifare")]
    [GeneratedCode("svcutil", "4.8.3928.0")]
    public enum ProfileType
    {
        Mifare = 0,
        AppleGooglePay = 1,
        RusGuardAccessMobile = 2
    }
}
