using System;

namespace Gardalor.ClientServer
{
    /// <summary>Reads (or formats) the physical drives of an NVR (a List of DriveHardware).</summary>
    [Serializable, GardalorSerializable]
    public class DriveHardwareRequest : ServerRequest
    {
        public DriveHardwareRequest(ServerUrls serverUrls, AuthInfo authInfo, SetDriveHardwaresAction action, string driveName)
            : base(serverUrls, authInfo)
        {
            Action = action;
            DriveName = driveName;
        }

        public enum SetDriveHardwaresAction
        {
            GetAllDrivesInfo,
            FormatPhysicalDrive
        }

        public SetDriveHardwaresAction Action { get; set; }

        /// <summary>The drive the action is for; empty for all drives.</summary>
        public string DriveName { get; set; }
    }
}
