/*
 * Serializable name-and-id pair used as an entry in the device, door and reader lists of
 * EventReceivingSettings. Both values start as null.
 */
using Gardalor;
using System;

namespace ZkBioSecurity.Settings.ChannelSettings
{
    [Serializable]
    [GardalorSerializable]
    public class ZkBioSecurityMonitoringObject
    {
        private string _name;
        private string _id;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
