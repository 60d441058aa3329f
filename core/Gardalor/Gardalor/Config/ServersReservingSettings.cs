using System;

namespace Gardalor.Config
{
    /// <summary>How the system's standby servers take over: whether the administrator is mailed when one does.</summary>
    [Serializable]
    public class ServersReservingSettings
    {
        public bool IsEmailNotificationEnabled { get; set; }
    }
}
