/*
 * Serializable root of per-channel settings. It owns one EventReceivingSettings, created empty, so
 * a fresh instance returns no null until the setter assigns one.
 */
using Gardalor;
using System;

namespace ZkBioSecurity.Settings.ChannelSettings
{
    [Serializable]
    [GardalorSerializable]
    public class ZkBioSecurityChannelSettings
    {
        private EventReceivingSettings _eventReceivingSettings = new EventReceivingSettings();

        public EventReceivingSettings EventReceivingSettings
        {
            get { return _eventReceivingSettings; }
            set { _eventReceivingSettings = value; }
        }
    }
}
