using System;
using System.ComponentModel;

namespace Biostar
{
    /// <summary>
    /// Event type codes of the Biostar 2 event log ("event_type_id.code"); each Description is the
    /// string-table key of the type's name.
    /// </summary>
    [Serializable, GardalorSerializable]
    public enum BiostarEventType
    {
        [Description("Plugins.Integration.Biostar2.EventTypes.VERIFY_SUCCESS")]
        VERIFY_SUCCESS = 0x1000,

        [Description("Plugins.Integration.Biostar2.EventTypes.VERIFY_FAIL")]
        VERIFY_FAIL = 0x1100,

        [Description("Plugins.Integration.Biostar2.EventTypes.VERIFY_DURESS")]
        VERIFY_DURESS = 0x1200,

        [Description("Plugins.Integration.Biostar2.EventTypes.IDENTIFY_SUCCESS")]
        IDENTIFY_SUCCESS = 0x1300,

        [Description("Plugins.Integration.Biostar2.EventTypes.IDENTIFY_FAIL")]
        IDENTIFY_FAIL = 0x1400,

        [Description("Plugins.Integration.Biostar2.EventTypes.IDENTIFY_DURESS")]
        IDENTIFY_DURESS = 0x1500,

        [Description("Plugins.Integration.Biostar2.EventTypes.DOOR_UNLOCKED")]
        DOOR_UNLOCKED = 0x5000,

        [Description("Plugins.Integration.Biostar2.EventTypes.DOOR_LOCKED")]
        DOOR_LOCKED = 0x5100,

        [Description("Plugins.Integration.Biostar2.EventTypes.DOOR_OPENED")]
        DOOR_OPENED = 0x5200,

        [Description("Plugins.Integration.Biostar2.EventTypes.DOOR_CLOSED")]
        DOOR_CLOSED = 0x5300,

        [Description("Plugins.Integration.Biostar2.EventTypes.DOOR_FORCED_OPEN")]
        DOOR_FORCED_OPEN = 0x5400,

        [Description("Plugins.Integration.Biostar2.EventTypes.DOOR_HELD_OPEN")]
        DOOR_HELD_OPEN = 0x5500
    }
}
