using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A config a user applied changed the rights of a user group.</summary>
    [Serializable, GardalorSerializable]
    [Guid("4C9A1E77-6F20-4B83-A5D2-0E8B3C7D1F56")]
    public class UserGroupChangedRightsEvent : RawEvent
    {
        public UserGroupChangedRightsEvent(string userName, string groupName)
        {
            UserName = userName;
            GroupName = groupName;
        }

        /// <summary>The user who applied the config.</summary>
        public string UserName;

        /// <summary>The group whose rights changed.</summary>
        public string GroupName;
    }
}
