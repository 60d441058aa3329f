/*
 * Holds per-channel settings, here only the event-receiving part, which starts as a new default
 * instance so it is not null unless a caller sets null.
 */
using System;

namespace Lanviza.Settings.ChannelSpecificSettings
{
    [Serializable]
    [GardalorSerializable]
    public class LanvizaChannelSpecificSettings
    {
        private LanvizaEventReceivingSettings _eventReceivingSettings = new LanvizaEventReceivingSettings();
        public LanvizaEventReceivingSettings EventReceivingSettings
        {
            get
            {
                return _eventReceivingSettings;
            }
            set
            {
                _eventReceivingSettings = value;
            }
        }
    }
}
