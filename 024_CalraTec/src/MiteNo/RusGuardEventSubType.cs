using System.ComponentModel;

namespace MiteNo
{
    /// <summary>
    /// The subtype of a RusGuard event, one member a message subtype of the server (LogMsgSubType) with
    /// the same number; its description is the localization key of its name.
    /// </summary>
    internal enum RusGuardEventSubType
    {
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ControllerReload")]
        ControllerReload = 0,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DeviceStateChanged")]
        DeviceStateChanged = 1,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DriverMethodCall")]
        DriverMethodCall = 2,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ControllerTamperAlarm")]
        ControllerTamperAlarm = 3,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ControllerTamperNorm")]
        ControllerTamperNorm = 4,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ControllerPowerNorm")]
        ControllerPowerNorm = 5,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ControllerPowerBackup")]
        ControllerPowerBackup = 6,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ControllerAccumulatorNorm")]
        ControllerAccumulatorNorm = 7,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ControllerAccumulatorDischarged")]
        ControllerAccumulatorDischarged = 8,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ControllerPowerChannelShortCircuit")]
        ControllerPowerChannelShortCircuit = 9,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ControllerPowerChannelEndShortCircuit")]
        ControllerPowerChannelEndShortCircuit = 10,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ControllerHardwareFailure")]
        ControllerHardwareFailure = 11,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointAlarm")]
        AccessPointAlarm = 12,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointBroken")]
        AccessPointBroken = 13,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointArmedGuard")]
        AccessPointArmedGuard = 14,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointDisarmedGuard")]
        AccessPointDisarmedGuard = 15,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointBlocked")]
        AccessPointBlocked = 16,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointUnblocked")]
        AccessPointUnblocked = 17,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointArmGuardDeniedAccess")]
        AccessPointArmGuardDeniedAccess = 18,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointBlockDeniedAccess")]
        AccessPointBlockDeniedAccess = 19,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointArmGuardDeniedSensor")]
        AccessPointArmGuardDeniedSensor = 20,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointEmergencyOpened")]
        AccessPointEmergencyOpened = 21,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointEmergencyEnd")]
        AccessPointEmergencyEnd = 22,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointEmergencyEndDeniedButton")]
        AccessPointEmergencyEndDeniedButton = 23,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointPassDenied")]
        AccessPointPassDenied = 24,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointKeyQuery")]
        AccessPointKeyQuery = 25,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointEntry")]
        AccessPointEntry = 26,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointExit")]
        AccessPointExit = 27,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointExitByCardReceiver")]
        AccessPointExitByCardReceiver = 28,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointPassUnknown")]
        AccessPointPassUnknown = 29,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointFirstPersonEntry")]
        AccessPointFirstPersonEntry = 30,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointFirstPersonExit")]
        AccessPointFirstPersonExit = 31,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointFirstPersonExitByCardReceiver")]
        AccessPointFirstPersonExitByCardReceiver = 32,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointFirstPersonPassUnknown")]
        AccessPointFirstPersonPassUnknown = 33,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointSecondPersonEntry")]
        AccessPointSecondPersonEntry = 34,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointSecondPersonExit")]
        AccessPointSecondPersonExit = 35,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointSecondPersonExitByCardReceiver")]
        AccessPointSecondPersonExitByCardReceiver = 36,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointSecondPersonPassUnknown")]
        AccessPointSecondPersonPassUnknown = 37,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointPassRefused")]
        AccessPointPassRefused = 38,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointEnteredPinUnderCompulsion")]
        AccessPointEnteredPinUnderCompulsion = 39,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointDoorLeftOpened")]
        AccessPointDoorLeftOpened = 40,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointDoorLongOpened")]
        AccessPointDoorLongOpened = 41,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointDoorLongOpenedEnd")]
        AccessPointDoorLongOpenedEnd = 42,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointNotReceivedPermissionToPass")]
        AccessPointNotReceivedPermissionToPass = 43,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointButtonPressed")]
        AccessPointButtonPressed = 44,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointOnGuardDelayStarted")]
        AccessPointOnGuardDelayStarted = 45,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointSirenOn")]
        AccessPointSirenOn = 46,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointSirenOff")]
        AccessPointSirenOff = 47,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointCardReaderTamperAlert")]
        AccessPointCardReaderTamperAlert = 48,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointCardReaderTamperNorm")]
        AccessPointCardReaderTamperNorm = 49,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DriverActivated")]
        DriverActivated = 50,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DriverDeactivated")]
        DriverDeactivated = 51,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DeviceOnline")]
        DeviceOnline = 52,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DeviceOffline")]
        DeviceOffline = 53,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointCardReaderContainerFull")]
        AccessPointCardReaderContainerFull = 54,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointEndBroken")]
        AccessPointEndBroken = 55,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointAlarmDelayStarted")]
        AccessPointAlarmDelayStarted = 56,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointDoorClosed")]
        AccessPointDoorClosed = 57,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ConverterNotFound")]
        ConverterNotFound = 58,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ConverterNoDevicesOnCanBus")]
        ConverterNoDevicesOnCanBus = 59,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ConverterOk")]
        ConverterOk = 60,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointArmedGuardByKey")]
        AccessPointArmedGuardByKey = 61,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointDisarmedGuardByKey")]
        AccessPointDisarmedGuardByKey = 62,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointBlockedByKey")]
        AccessPointBlockedByKey = 63,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointUnblockedByKey")]
        AccessPointUnblockedByKey = 64,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointArmGuardDeniedSensorByKey")]
        AccessPointArmGuardDeniedSensorByKey = 65,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointEntryByKey")]
        AccessPointEntryByKey = 66,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointExitByKey")]
        AccessPointExitByKey = 67,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointPassUnknownByKey")]
        AccessPointPassUnknownByKey = 68,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointPassRefusedByKey")]
        AccessPointPassRefusedByKey = 69,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointDoorLongOpenedByKey")]
        AccessPointDoorLongOpenedByKey = 70,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointDoorLongOpenedEndByKey")]
        AccessPointDoorLongOpenedEndByKey = 71,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointOnGuardDelayStartedByKey")]
        AccessPointOnGuardDelayStartedByKey = 72,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointDoorLeftOpenedByKey")]
        AccessPointDoorLeftOpenedByKey = 73,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointDoorClosedByKey")]
        AccessPointDoorClosedByKey = 74,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointKeyAppliedEntry")]
        AccessPointKeyAppliedEntry = 75,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointKeyAppliedExit")]
        AccessPointKeyAppliedExit = 76,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarPassDenied")]
        GateCarPassDenied = 77,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarKeyAppliedEntry")]
        GateCarKeyAppliedEntry = 78,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarKeyAppliedExit")]
        GateCarKeyAppliedExit = 79,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarKeyQuery")]
        GateCarKeyQuery = 80,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarEntry")]
        GateCarEntry = 81,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarExit")]
        GateCarExit = 82,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarExitByCardReceiver")]
        GateCarExitByCardReceiver = 83,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarPassUnknown")]
        GateCarPassUnknown = 84,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarEntryByKey")]
        GateCarEntryByKey = 85,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarExitByKey")]
        GateCarExitByKey = 86,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarPassUnknownByKey")]
        GateCarPassUnknownByKey = 87,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarFirstPersonEntry")]
        GateCarFirstPersonEntry = 88,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarFirstPersonExit")]
        GateCarFirstPersonExit = 89,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarFirstPersonExitByCardReceiver")]
        GateCarFirstPersonExitByCardReceiver = 90,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarFirstPersonPassUnknown")]
        GateCarFirstPersonPassUnknown = 91,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarSecondPersonEntry")]
        GateCarSecondPersonEntry = 92,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarSecondPersonExit")]
        GateCarSecondPersonExit = 93,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarSecondPersonExitByCardReceiver")]
        GateCarSecondPersonExitByCardReceiver = 94,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarSecondPersonPassUnknown")]
        GateCarSecondPersonPassUnknown = 95,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarPassRefused")]
        GateCarPassRefused = 96,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarPassRefusedByKey")]
        GateCarPassRefusedByKey = 97,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateCarArrived")]
        GateCarArrived = 98,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.Fire")]
        Fire = 99,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AttentionFireWarning")]
        AttentionFireWarning = 100,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.FireEquipmentFault")]
        FireEquipmentFault = 101,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.PenetrationAlarm")]
        PenetrationAlarm = 102,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TrainBreak")]
        TrainBreak = 103,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ElecticNetworkCrash")]
        ElecticNetworkCrash = 104,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ElectricNetworkRestored")]
        ElectricNetworkRestored = 105,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TemperatureIncrease")]
        TemperatureIncrease = 106,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.NormalTemperature")]
        NormalTemperature = 107,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.InputAlarm")]
        InputAlarm = 108,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.OutputShortCurcuit")]
        OutputShortCurcuit = 109,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.OutputBreak")]
        OutputBreak = 110,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.OutputOff")]
        OutputOff = 111,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.OutputOn")]
        OutputOn = 112,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.OutputRestoration")]
        OutputRestoration = 113,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.OutputStateChanged")]
        OutputStateChanged = 114,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DeviceCaseOpened")]
        DeviceCaseOpened = 115,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DeviceCaseClosed")]
        DeviceCaseClosed = 116,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.VoiceNotificationOn")]
        VoiceNotificationOn = 117,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.VoiceNotificationOff")]
        VoiceNotificationOff = 118,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ValveReady")]
        ValveReady = 119,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ValveFault")]
        ValveFault = 120,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ValveError")]
        ValveError = 121,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ValveRestoration")]
        ValveRestoration = 122,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TrainParametersError")]
        TrainParametersError = 123,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TrainOff")]
        TrainOff = 124,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TrainOn")]
        TrainOn = 125,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DPLS1NotConnected")]
        DPLS1NotConnected = 126,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DPLS2NotConnected")]
        DPLS2NotConnected = 127,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DPLS1ConnectionRestored")]
        DPLS1ConnectionRestored = 128,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DPLS2ConnectionRestored")]
        DPLS2ConnectionRestored = 129,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DPLSShortCircuit")]
        DPLSShortCircuit = 130,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DPLSCrash")]
        DPLSCrash = 131,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TrainShortCircuit")]
        TrainShortCircuit = 132,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.SensorTriggered")]
        SensorTriggered = 133,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.SDUTriggered")]
        SDUTriggered = 134,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.SDUFault")]
        SDUFault = 135,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ConnectionLost")]
        ConnectionLost = 136,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ConnectionRestored")]
        ConnectionRestored = 137,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.PumpOn")]
        PumpOn = 138,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.PumpOff")]
        PumpOff = 139,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.StartCircuitOperation")]
        StartCircuitOperation = 140,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.FaultFireFighting")]
        FaultFireFighting = 141,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AutomaticStartDelay")]
        AutomaticStartDelay = 142,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.Extinguishing")]
        Extinguishing = 143,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.EmergencyASPTStart")]
        EmergencyASPTStart = 144,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.StartAUP")]
        StartAUP = 145,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.BlockStartAUP")]
        BlockStartAUP = 146,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AutomaticOn")]
        AutomaticOn = 147,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AutomaticOff")]
        AutomaticOff = 148,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.StopAUP")]
        StopAUP = 149,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AutomaticTestError")]
        AutomaticTestError = 150,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ManualTest")]
        ManualTest = 151,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.PowerCrash")]
        PowerCrash = 152,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AKBTestError")]
        AKBTestError = 153,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AKBDischarged")]
        AKBDischarged = 154,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.BatteryFault")]
        BatteryFault = 155,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.RIPChargerFault")]
        RIPChargerFault = 156,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.RIPOverload")]
        RIPOverload = 157,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.RIPNotOverload")]
        RIPNotOverload = 158,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.RIPChargerRestoration")]
        RIPChargerRestoration = 159,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.PowerRestoration")]
        PowerRestoration = 160,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.BatteryRestoration")]
        BatteryRestoration = 161,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.RIPOff")]
        RIPOff = 162,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.RIPOn")]
        RIPOn = 163,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DeviceRestart")]
        DeviceRestart = 164,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.NeedMaintenance")]
        NeedMaintenance = 165,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.RS485Off")]
        RS485Off = 166,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.RS485Restored")]
        RS485Restored = 167,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TrainDisturbance")]
        TrainDisturbance = 168,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TrainRestoration")]
        TrainRestoration = 169,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.StopTrainAlarm")]
        StopTrainAlarm = 170,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TrainDisarmed")]
        TrainDisarmed = 171,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ThermometerRestoration")]
        ThermometerRestoration = 172,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AlarmWaterLevelIncrease")]
        AlarmWaterLevelIncrease = 173,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AlarmWaterLevelDecrease")]
        AlarmWaterLevelDecrease = 174,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.WaterLevelIncrease")]
        WaterLevelIncrease = 175,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.NormalWaterLevel")]
        NormalWaterLevel = 176,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.WaterLevelDecrease")]
        WaterLevelDecrease = 177,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.SilentAlarm")]
        SilentAlarm = 178,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DPLSRestoration")]
        DPLSRestoration = 179,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.FireEquipmentNormRestoration")]
        FireEquipmentNormRestoration = 180,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.LowTemperature")]
        LowTemperature = 181,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.UnknownDevice")]
        UnknownDevice = 182,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ControlRestoration")]
        ControlRestoration = 183,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TrainOnDelay")]
        TrainOnDelay = 184,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TrainArmed")]
        TrainArmed = 185,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.Identification")]
        Identification = 186,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TechTrainRestoration")]
        TechTrainRestoration = 187,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TechTrainDisturbance")]
        TechTrainDisturbance = 188,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ThermometerFault")]
        ThermometerFault = 189,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TechTrainDisturbance2")]
        TechTrainDisturbance2 = 190,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.FailedTrainOn")]
        FailedTrainOn = 191,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.InnerZoneRestored")]
        InnerZoneRestored = 192,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DepartmentArmed")]
        DepartmentArmed = 193,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DepartmentDisarmed")]
        DepartmentDisarmed = 194,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.OrionRelayOn")]
        OrionRelayOn = 195,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.OrionRelayOff")]
        OrionRelayOff = 196,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointEmegancyExitButton")]
        AccessPointEmegancyExitButton = 197,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointEmegancyExitButtonEnd")]
        AccessPointEmegancyExitButtonEnd = 198,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DoorOpenDenied")]
        DoorOpenDenied = 199,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DoorOpen")]
        DoorOpen = 200,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.InvalidDoorNumber")]
        InvalidDoorNumber = 201,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.CommunicationModuleRestored")]
        CommunicationModuleRestored = 202,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.NewModule")]
        NewModule = 203,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.NoCommunicationModule")]
        NoCommunicationModule = 204,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ImpossibleKeyOperation")]
        ImpossibleKeyOperation = 205,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ImpossibleOpenDoor")]
        ImpossibleOpenDoor = 206,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.BreathalyzerCheckSuccessful")]
        BreathalyzerCheckSuccessful = 207,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.VerificationTimeExpired")]
        VerificationTimeExpired = 208,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.TimeIntervalProhibition")]
        TimeIntervalProhibition = 209,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DataAuthenticationError")]
        DataAuthenticationError = 210,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.CardAuthorizationError")]
        CardAuthorizationError = 211,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.EnabledOperatorControl")]
        EnabledOperatorControl = 212,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.DisabledOperatorControl")]
        DisabledOperatorControl = 213,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ReaderTamperAlert")]
        ReaderTamperAlert = 214,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ReaderTamperNorm")]
        ReaderTamperNorm = 215,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ReaderConnectionLost")]
        ReaderConnectionLost = 216,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ReaderConnectionRestored")]
        ReaderConnectionRestored = 217,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.RusgardFacePhotoProcessing")]
        RusgardFacePhotoProcessing = 218,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.BiometricDeviceConnectionLost")]
        BiometricDeviceConnectionLost = 219,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.BiometricDeviceConnectionRestored")]
        BiometricDeviceConnectionRestored = 220,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.BiometricAutentificationError")]
        BiometricAutentificationError = 221,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.ControllerKeyProcessingError")]
        ControllerKeyProcessingError = 222,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.BiometricVerificationError")]
        BiometricVerificationError = 223,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointFaceEntry")]
        AccessPointFaceEntry = 224,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateFaceEntry")]
        GateFaceEntry = 225,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointFaceExit")]
        AccessPointFaceExit = 226,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateFaceExit")]
        GateFaceExit = 227,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointFaceExitByCardReceiver")]
        AccessPointFaceExitByCardReceiver = 228,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateFaceExitByCardReceiver")]
        GateFaceExitByCardReceiver = 229,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointFaceEntryRefused")]
        AccessPointFaceEntryRefused = 230,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateFaceEntryRefused")]
        GateFaceEntryRefused = 231,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointFaceExitRefused")]
        AccessPointFaceExitRefused = 232,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateFaceExitRefused")]
        GateFaceExitRefused = 233,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointFaceExitRefusedByCardReceiver")]
        AccessPointFaceExitRefusedByCardReceiver = 234,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateFaceExitRefusedByCardReceiver")]
        GateFaceExitRefusedByCardReceiver = 235,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointEntryDeniedNoConfirmFace")]
        AccessPointEntryDeniedNoConfirmFace = 236,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateFaceEntryDeniedNoConfirmFace")]
        GateFaceEntryDeniedNoConfirmFace = 237,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.AccessPointFaceExitDeniedNoConfirmFace")]
        AccessPointFaceExitDeniedNoConfirmFace = 238,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.GateFaceExitDeniedNoConfirmFace")]
        GateFaceExitDeniedNoConfirmFace = 239,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_DoorOpenByKeyOrOperator")]
        KeyKeeper_DoorOpenByKeyOrOperator = 240,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_OpenByEmployee")]
        KeyKeeper_OpenByEmployee = 241,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_DoorLeftOpen")]
        KeyKeeper_DoorLeftOpen = 242,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_DoorClosedNoInfoWhoOpen")]
        KeyKeeper_DoorClosedNoInfoWhoOpen = 243,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_DoorClosed")]
        KeyKeeper_DoorClosed = 244,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_DoorAccessDenyUnknownKey")]
        KeyKeeper_DoorAccessDenyUnknownKey = 245,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_DoorAccessDenyNoPermission")]
        KeyKeeper_DoorAccessDenyNoPermission = 246,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_DoorOpenedKeyAccessDenyUnknownKey")]
        KeyKeeper_DoorOpenedKeyAccessDenyUnknownKey = 247,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_DoorOpenedKeyAccessDenyNoPermission")]
        KeyKeeper_DoorOpenedKeyAccessDenyNoPermission = 248,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_EmployeeGaveKey")]
        KeyKeeper_EmployeeGaveKey = 249,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_EmployeeGaveUnknownKey")]
        KeyKeeper_EmployeeGaveUnknownKey = 250,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_EmployeeGaveUnknownThing")]
        KeyKeeper_EmployeeGaveUnknownThing = 251,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_UnknownEmployeeGaveKey")]
        KeyKeeper_UnknownEmployeeGaveKey = 252,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_UnknownEmployeeGaveUnknownKey")]
        KeyKeeper_UnknownEmployeeGaveUnknownKey = 253,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_UnknownEmployeeGaveUnknownThing")]
        KeyKeeper_UnknownEmployeeGaveUnknownThing = 254,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_EmployeeTakeKey")]
        KeyKeeper_EmployeeTakeKey = 255,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_EmployeeTakeUnknownKey")]
        KeyKeeper_EmployeeTakeUnknownKey = 256,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_EmployeeTakeUnknownThing")]
        KeyKeeper_EmployeeTakeUnknownThing = 257,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_UnknownEmployeeTakeKey")]
        KeyKeeper_UnknownEmployeeTakeKey = 258,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_UnknownEmployeeTakeUnknownKey")]
        KeyKeeper_UnknownEmployeeTakeUnknownKey = 259,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_UnknownEmployeeTakeUnknownThing")]
        KeyKeeper_UnknownEmployeeTakeUnknownThing = 260,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_SlotConnected")]
        KeyKeeper_SlotConnected = 261,
        [Description("Plugins.Integration.RusGuard.EventSubTypeCodes.KeyKeeper_SlotDisconnected")]
        KeyKeeper_SlotDisconnected = 262
    }
}
