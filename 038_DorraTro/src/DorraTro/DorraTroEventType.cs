/*
 * Defines the numeric event codes that the DorraTro integration recognizes and gives each one a
 * name and a localization key. Each member has an explicit value, so the number identifies the
 * event, not the member's position, and the members are listed in no numeric order. Every member's
 * Description attribute holds a key made of the prefix Plugins.Integration.DorraTro.EventTypeCodes
 * followed by the member's exact name, so display code can look up a translated caption for an
 * event.
 */
using System;
using Localization;

namespace DorraTro
{
    /// <summary>
    /// Both serialization attributes apply to the whole enum, so a stored or transmitted value is
    /// the underlying int. Changing any member's number makes previously stored values resolve to a
    /// different member or to none.
    /// </summary>
    [Serializable, GardalorSerializable]
    public enum DorraTroEventType
    {
        /// <summary>
        /// No member has the value 0. So default(DorraTroEventType), an uninitialized field, or a
        /// cast from an unlisted code gives an unnamed value: Enum.IsDefined returns false for it,
        /// and ToString returns the bare number, for example "0". Code that reads these values
        /// cannot assume every value has a member.
        /// </summary>
        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.FireAlarmOff")]
        FireAlarmOff = 106,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.FireAlarmOn")]
        FireAlarmOn = 105,

        /// <summary>
        /// The key repeats the member name character for character. Renaming the member without
        /// changing its key keeps the old caption, and changing the key needs a matching entry in
        /// the localization resources.
        /// </summary>
        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.AutonomusAlarmResetByButton")]
        AutonomusAlarmResetByButton = 163,

        /// <summary>
        /// At 505915 this is the largest value here. Every value fits in the default int underlying
        /// type, so a code read as an int can be cast to this enum without overflow.
        /// </summary>
        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.DeviceActivation")]
        DeviceActivation = 505915,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.InputActivation")]
        InputActivation = 96,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.OutputActivation")]
        OutputActivation = 98,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.VerificationBannedByOperator")]
        VerificationBannedByOperator = 196621,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.VerificationBannedAutomatically")]
        VerificationBannedAutomatically = 196624,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.VerificationVisitorPass")]
        VerificationVisitorPass = 65536,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.VerificationVesitorPassAndTimeViolation")]
        VerificationVesitorPassAndTimeViolation = 65537,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.VerificationEmployeePass")]
        VerificationEmployeePass = 65544,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.VerificationAuthorizedByOperator")]
        VerificationAuthorizedByOperator = 196619,
        
		[System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.Explosion")]
        Explosion = 5311,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.IRRemoteSignalAlarm")]
        IRRemoteSignalAlarm = 155,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.ProtectedZoneAlarm")]
        ProtectedZoneAlarm = 313,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.AlarmReset")]
        AlarmReset = 5510,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.ConnectionFailure")]
        ConnectionFailure = 131,

        /// <summary>
        /// DeviceUnlocked and DeviceUnlocked2 are separate members with different codes, 117 and
        /// 5107, and separate keys. A switch case or comparison against one of them does not match
        /// the other.
        /// </summary>
        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.DeviceUnlocked")]
        DeviceUnlocked = 117,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.DeviceUnlocked2")]
        DeviceUnlocked2 = 5107,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.EntryZoneAlarm")]
        EntryZoneAlarm = 5518,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.EquipmentFault")]
        EquipmentFault = 5441,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.GatewayExit")]
        GatewayExit = 5110,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.FaceDetected")]
        FaceDetected = 5306,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.FingerprintNotIdentified")]
        FingerprintNotIdentified = 5104,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.FireAlarm")]
        FireAlarm = 5437,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.FireDanger")]
        FireDanger = 5444,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.FireDetected")]
        FireDetected = 5302,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.Gathering")]
        Gathering = 5313,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.Glassbreak")]
        Glassbreak = 5312,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.Gunshot")]
        Gunshot = 5310,

        /// <summary>
        /// The four identifier codes from 1 to 4 are the smallest values here, declared out of
        /// numeric order: IdentifierNotRegistered is 1, IdentifierBanned is 2,
        /// IdentificatorFromStopList is 3 and IdentifierExpired is 4.
        /// </summary>
        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.IdentificatorFromStopList")]
        IdentificatorFromStopList = 3,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.IdentifierBanned")]
        IdentifierBanned = 2,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.IdentifierExpired")]
        IdentifierExpired = 4,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.IdentifierNotRegistered")]
        IdentifierNotRegistered = 1,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.Obstruction")]
        Obstruction = 5404,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.PassageRefusal")]
        PassageRefusal = 16,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.PassageWithGighTemperature")]
        PassageWithGighTemperature = 5203,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.PassageWithId")]
        PassageWithId = 17,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.PassageWithoutMedicalMask")]
        PassageWithoutMedicalMask = 5202,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.PeopleDetected")]
        PeopleDetected = 5308,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.PresentationOfBannedCard")]
        PresentationOfBannedCard = 11,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.ScreamDetected")]
        ScreamDetected = 5314,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.SmokeDetected")]
        SmokeDetected = 5303,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.DoorClosed")]
        DoorClosed = 5101,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.DoorNotClosedAfterPassage")]
        DoorNotClosedAfterPassage = 5106,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.DoorOpened")]
        DoorOpened = 5100,

        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.UanauthorizedPassageODBreakIn")]
        UanauthorizedPassageODBreakIn = 114,

        /// <summary>
        /// A member added after this one needs a comma here, and its value must differ from every
        /// existing value. With duplicate values, two names map to the same code and ToString
        /// returns only one of them.
        /// </summary>
        [System.ComponentModel.Description("Plugins.Integration.DorraTro.EventTypeCodes.UserIdentification")]
        UserIdentification = 5434
    }
}
