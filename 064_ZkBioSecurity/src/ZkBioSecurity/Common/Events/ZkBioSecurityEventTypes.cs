using System;
using System.ComponentModel;

namespace ZkBioSecurity.Common.Events
{
    /// <summary>
    /// Severity of an event. The numbers rise with severity: 0 is normal, 1 is an exception, 2 is
    /// an alarm. Code that compares levels by number depends on this order.
    /// </summary>
    enum ZkBioSecurityEventLevelType
    {
        /// <summary>
        /// Normal
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventLevelTypes.Normal")]
        Normal = 0,

        /// <summary>
        /// The description holds a localization key, not display text. It is looked up through
        /// reflection on the member, so renaming the member keeps the key, but editing the string
        /// breaks the lookup.
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventLevelTypes.Exception")]
        Exception = 1,

        /// <summary>
        /// Highest level. Adding a more severe level means giving it a number above 2 to keep the
        /// order.
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventLevelTypes.Alarm")]
        Alarm = 2,
    }

    /// <summary>
    /// The numbers are the event codes the server sends, so the gaps, such as 14 to 19 and 31 to
    /// 35, are intended and must not be renumbered. Casting an unknown code gives a value with no
    /// member and no Description key, so callers must handle that case.
    /// </summary>
    enum ZkBioSecurityEventType
    {
        /// <summary>
        /// Normal verify open
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.NormalVerifyOpen")]
        NormalVerifyOpen = 0,

        /// <summary>
        /// Verify during Passage Mode(Time Zone)
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.VerifyDuringPassageModeTimeZone")]
        VerifyDuringPassageModeTimeZone = 1,

        /// <summary>
        /// First Personnel Open
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.FirstPersonnelOpen")]
        FirstPersonnelOpen = 2,

        /// <summary>
        /// Multi-Personnel Open (Combined Verification)
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.MultiPersonnelOpen")]
        MultiPersonnelOpen = 3,

        /// <summary>
        /// Emergency password open
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.EmergencyPasswordOpen")]
        EmergencyPasswordOpen = 4,

        /// <summary>
        /// Open during Passage Mode (Time Zone)
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.OpenDuringPassageModeTimeZone")]
        OpenDuringPassageModeTimeZone = 5,

        /// <summary>
        /// Linkage triggered event
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.LinkageEventTriggered")]
        LinkageEventTriggered = 6,

        /// <summary>
        /// Cancel alarm
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.CancelAlarm")]
        CancelAlarm = 7,

        /// <summary>
        /// A door opened from the software side, as opposed to a verification at the reader.
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.RemoteOpening")]
        RemoteOpening = 8,

        /// <summary>
        /// Pairs with RemoteOpening. Both values are fixed server codes.
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.RemoteClosing")]
        RemoteClosing = 9,

        /// <summary>
        /// Disable intraday Passage Mode Time Zone
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.DisableIntradayPassageModeTimeZone")]
        DisableIntradayPassageModeTimeZone = 10,

        /// <summary>
        /// Enable intraday Passage Mode Time Zone
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.EnableIntradayPassageModeTimeZone")]
        EnableIntradayPassageModeTimeZone = 11,

        /// <summary>
        /// Refers to the auxiliary output, not the door relay, so the door state in DeviceStatus
        /// does not change with it.
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.AuxiliaryOutputRemotelyOpen")]
        AuxiliaryOutputRemotelyOpen = 12,

        /// <summary>
        /// The close counterpart of code 12.
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.AuxiliaryOutputRemotelyClose")]
        AuxiliaryOutputRemotelyClose = 13,

        /// <summary>
        /// Operation interval too short
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.OperationIntervalTooShort")]
        OperationIntervalTooShort = 20,

        /// <summary>
        /// Door Inactive Time Zone (Punch Normal Open)
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.DoorInactiveTimeZoneVerifyOpen")]
        DoorInactiveTimeZoneVerifyOpen = 21,

        /// <summary>
        /// Illegal time zone
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.IllegalTimeZone")]
        IllegalTimeZone = 22,

        /// <summary>
        /// Access Denied
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.AccessDenied")]
        AccessDenied = 23,

        /// <summary>
        /// Anti-passback
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.AntiPassback")]
        AntiPassback = 24,

        /// <summary>
        /// Interlock
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.Interlock")]
        Interlock = 25,

        /// <summary>
        /// Multi-Personnel Authentication Wait
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.MultiPersonnelAuthenticationWait")]
        MultiPersonnelAuthenticationWait = 26,

        /// <summary>
        /// Unregistered personnel
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.UnregisteredPersonnel")]
        UnregisteredPersonnel = 27,

        /// <summary>
        /// Extended open door timeout
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.ExtendedOpenDoorTimeout")]
        ExtendedOpenDoorTimeout = 28,

        /// <summary>
        /// Code 29 sits between the verification failures. It has no summary, and its key follows
        /// the member name like the others.
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.PersonnelExpired")]
        PersonnelExpired = 29,

        /// <summary>
        /// Password error
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.PasswordError")]
        PasswordError = 30,

        /// <summary>
        /// Door inactive time zone
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.DoorInactiveTimeZone")]
        DoorInactiveTimeZone = 36,

        /// <summary>
        /// Failed to close during Passage Mode Time Zone
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.FailedToCloseDuringPassageModeTimeZone")]
        FailedToCloseDuringPassageModeTimeZone = 37,

        /// <summary>
        /// Code 39. The key is just "Disable", so the name alone does not say what was disabled.
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.Disable")]
        Disable = 39,

        /// <summary>
        /// Verify mode error
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.VerifyModeError")]
        VerifyModeError = 41,

        /// <summary>
        /// Wiegand format error
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.WiegandFormatError")]
        WiegandFormatError = 42,

        /// <summary>
        /// Background verification failed
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.BackgroundVerifyFailed")]
        BackgroundVerifyFailed = 44,

        /// <summary>
        /// Background verification timed out
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.BackgroundVerifyTimedOut")]
        BackgroundVerifyTimedOut = 45,

        /// <summary>
        /// Multi-Personnel Verification Failed
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.MultiPersonnelVerifyFailed")]
        MultiPersonnelVerifyFailed = 48,

        /// <summary>
        /// Door locked
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.DoorLocked")]
        DoorLocked = 63,

        /// <summary>
        /// Inactive exit button time zone
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.InactiveExitButtonTimeZone")]
        InactiveExitButtonTimeZone = 64,

        /// <summary>
        /// Inactive auxiliary input time zone
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.InactiveAuxiliaryInputTimeZone")]
        InactiveAuxiliaryInputTimeZone = 65,

        /// <summary>
        /// High body temperature access denied
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.HighBodyTemperatureAccessDenied")]
        HighBodyTemperatureAccessDenied = 68,

        /// <summary>
        /// Without mask access denied
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.WithoutMaskAccessDenied")]
        WithoutMaskAccessDenied = 69,

        /// <summary>
        /// Tamper alarm
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.TamperAlarm")]
        TamperAlarm = 100,

        /// <summary>
        /// Duress open alarm
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.DuressOpenAlarm")]
        DuressOpenAlarm = 101,

        /// <summary>
        /// Door opened forcefully
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.DoorOpenedForcefully")]
        DoorOpenedForcefully = 102,

        /// <summary>
        /// Code 105 marks the loss of the server link. ConnectedToTheServer (214) marks its return,
        /// and Disconnected (700) is a separate code.
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.CannotConnectToServer")]
        CannotConnectToServer = 105,

        /// <summary>
        /// Door opened correctly
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.DoorOpenedCorrectly")]
        DoorOpenedCorrectly = 200,

        /// <summary>
        /// Door closed correctly
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.DoorClosedCorrectly")]
        DoorClosedCorrectly = 201,

        /// <summary>
        /// Exit button open
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.ExitButtonOpen")]
        ExitButtonOpen = 202,

        /// <summary>
        /// Passage Mode Time Zone over
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.PassageModeTimeZoneOver")]
        PassageModeTimeZoneOver = 204,

        /// <summary>
        /// Remote normal opening
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.RemoteNormalOpening")]
        RemoteNormalOpening = 205,

        /// <summary>
        /// Device started
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.DeviceStarted")]
        DeviceStarted = 206,

        /// <summary>
        /// Super user(opens all doors)
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.SuperuserOpenDoors")]
        SuperuserOpenDoors = 208,

        /// <summary>
        /// Exit button request to exit triggered without unlock
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.ExitButtonTriggeredWithoutUnlock")]
        ExitButtonTriggeredWithoutUnlock = 209,

        /// <summary>
        /// Connected to the server
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.ConnectedToTheServer")]
        ConnectedToTheServer = 214,

        /// <summary>
        /// Auxiliary input disconnected
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.AuxiliaryInputDisconnected")]
        AuxiliaryInputDisconnected = 220,

        /// <summary>
        /// Auxiliary input shorted
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.AuxiliaryInputShorted")]
        AuxiliaryInputShorted = 221,

        /// <summary>
        /// Background verification successful
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.BackgroundVerifySuccess")]
        BackgroundVerifySuccess = 222,

        /// <summary>
        /// Background verification
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.BackgroundVerify")]
        BackgroundVerify = 223,

        /// <summary>
        /// Code 224. The keys for codes 200 and above follow the same naming as the rest.
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.RingTheBell")]
        RingTheBell = 224,

        /// <summary>
        /// Auxiliary output timed normally open
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.AuxiliaryOutputTimedNormallyOpen")]
        AuxiliaryOutputTimedNormallyOpen = 229,

        /// <summary>
        /// Auxiliary output timed close
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.AuxiliaryOutputTimedClose")]
        AuxiliaryOutputTimedClose = 230,

        /// <summary>
        /// Verification successful
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.VerifySuccess")]
        VerifySuccess = 232,

        /// <summary>
        /// Starts lockdown. DeactivateLockdown (234) ends it, and the two codes are adjacent.
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.ActivateLockdown")]
        ActivateLockdown = 233,

        /// <summary>
        /// Ends the lockdown started by ActivateLockdown.
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.DeactivateLockdown")]
        DeactivateLockdown = 234,

        // Other
        /// <summary>
        /// Triggered global linkage
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.TriggerGlobalLinkage")]
        TriggerGlobalLinkage = 300,

        /// <summary>
        /// Global anti-Passback(logical)
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.GlobalAntiPassbackLogical")]
        GlobalAntiPassbackLogical = 500,

        /// <summary>
        /// Person availability(use the date)
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.PersonAvailabilityUseTheDate")]
        PersonAvailabilityUseTheDate = 501,

        /// <summary>
        /// Person(number of control)
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.PersonNumberOfControl")]
        PersonNumberOfControl = 502,

        /// <summary>
        /// Global Interlock
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.GlobalInterlock")]
        GlobalInterlock = 503,

        /// <summary>
        /// Global Anti-Passback(timed)
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.GlobalAntiPassbackTimed")]
        GlobalAntiPassbackTimed = 505,

        /// <summary>
        /// Global Anti-Passback(timed logical)
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.GlobalAntiPassbackTimedLogical")]
        GlobalAntiPassbackTimedLogical = 506,

        /// <summary>
        /// Person availability after the first use of valid days
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.PersonAvailabilityAfterTheFirstUseOfValidDays")]
        PersonAvailabilityAfterTheFirstUseOfValidDays = 507,

        /// <summary>
        /// Person availability use number of times
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.PersonAvailabilityUseNumberOfTimes")]
        PersonAvailabilityUseNumberOfTimes = 508,

        /// <summary>
        /// Background verification fails, unregistered personnel
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.BackgroundVerificationFailsUnregisteredPersonnel")]
        BackgroundVerificationFailsUnregisteredPersonnel = 509,

        /// <summary>
        /// Background Verification fails, data exception
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.BackgroundVerificationFailsDataException")]
        BackgroundVerificationFailsDataException = 510,

        /// <summary>
        /// Disconnected
        /// </summary>
        [Description("Plugins.Integration.ZkBioSecurity.EventTypes.Disconnected")]
        Disconnected = 700,
    }
}
