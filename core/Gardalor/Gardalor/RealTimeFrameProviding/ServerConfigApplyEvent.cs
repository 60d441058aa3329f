using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// New server settings were applied; raised before they take effect.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("5D0E3B1A-6C2F-4F8E-9B1D-2E7A4C9F0A11")]
    public class ServerConfigApplyEvent : RawEvent
    {
        public ServerConfigApplyEvent(string userDomain)
        {
            UserDomain = userDomain;
        }

        /// <summary>Where the user who applied them signed in from.</summary>
        public string UserDomain;
    }
}
