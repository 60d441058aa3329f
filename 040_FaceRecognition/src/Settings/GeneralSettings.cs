/*
 * Holds the IsDedicated flag, the address, port and credentials, the operating system type, and
 * the work time zones. The zones are kept as an array but exposed as a list, and a deserialization
 * hook makes sure that array exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using Gardalor;
using GUISDK;
using System.Net.Sockets;

namespace FaceRecognition.Settings
{
    [Serializable]
    [GardalorSerializable]
    public class GeneralSettings
    {
        /// <summary>
        /// Stored as an int marked OptionalField, so data without this field reads it as 0, which
        /// the property casts to OSType as is.
        /// </summary>
        [OptionalField]
        int _osType;
        public OSType OSType
        {
            get
            {
                return (OSType)_osType;
            }
            set
            {
                _osType = (int)value;
            }
        }

        public GeneralSettings()
        {
            Password = "masterkey";
            User = "SYSDBA";
            Port = 3050;
            IpAddress = "127.0.0.1";
            OSType = OSType.Windows;
            WorkTimeZones = new List<WorkTimeZone>();
        }

        /// <summary>
        /// Copies each setting; WorkTimeZones passes through the property, so the copy gets its own
        /// array, but it shares the WorkTimeZone objects with the source.
        /// </summary>
        public GeneralSettings(GeneralSettings generalSettings)
        {
            IsDedicated = generalSettings.IsDedicated;
            Password = generalSettings.Password;
            User = generalSettings.User;
            Port = generalSettings.Port;
            IpAddress = generalSettings.IpAddress;
            OSType = generalSettings.OSType;
            WorkTimeZones = generalSettings.WorkTimeZones;
        }

        public bool IsDedicated { get; set; }

        public string IpAddress { get; set; }

        public int Port { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        [OptionalField]
        WorkTimeZone[] _workTimeZones;
        /// <summary>
        /// Each read returns a new list, so adding or removing items through it leaves the settings
        /// unchanged; assign a whole list to change them.
        /// </summary>
        public List<WorkTimeZone> WorkTimeZones
        {
            get => _workTimeZones?.ToList();
            set => _workTimeZones = value?.ToArray();
        }

        [OnDeserialized()]
        private void OnDeserialized(StreamingContext streamingContext)
        {
            if (_workTimeZones == null)
            {
                WorkTimeZones = new List<WorkTimeZone>();
            }
        }
    }
}
