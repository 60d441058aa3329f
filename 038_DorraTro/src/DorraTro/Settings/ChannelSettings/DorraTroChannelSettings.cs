/*
 * Holds the per-channel event receiving settings. The field starts as an empty instance from
 * CreateEmpty rather than as null.
 */
using System;
using Gardalor;

namespace DorraTro.Settings.ChannelSettings
{
    [Serializable]
    [GardalorSerializable]
    public class DorraTroChannelSettings
    {
        private DorraTroEventReceivingSettings _eventReceivingSettings =
            DorraTroEventReceivingSettings.CreateEmpty();

        public DorraTroEventReceivingSettings EventReceivingSettings
        {
            get => _eventReceivingSettings;
            set => _eventReceivingSettings = value;
        }
    }
}
