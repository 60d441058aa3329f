using System;
using System.Runtime.InteropServices;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A user applied a new config to the system's config storage.</summary>
    [Serializable, GardalorSerializable]
    [Guid("8E2F7C41-3B6D-4A59-9C0E-5D1B7F2A6E34")]
    public class CommonConfigApplyEvent : RawEvent
    {
        public CommonConfigApplyEvent(string userName)
        {
            UserName = userName;
        }

        /// <summary>The user who applied it.</summary>
        public string UserName;
    }
}
