using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Reads or sets a server's clock.</summary>
    [Serializable, GardalorSerializable]
    public class SetOrGetTimeRequest : ServerRequest
    {
        public SetOrGetTimeRequest(ServerUrls serverUrls, AuthInfo authInfo, SetOrGetTimeAction action, long time)
            : base(serverUrls, authInfo)
        {
            Action = action;
            Time = time;
        }

        /// <summary>Read the clock or set it.</summary>
        public enum SetOrGetTimeAction
        {
            GetTime,
            SetTime,
            /// <summary>Sets the computer's clock from the server program's time.</summary>
            SyncOSTimeWithBriraRel,
            Get = GetTime
        }

        public SetOrGetTimeAction Action { get; }

        /// <summary>The time to set (ticks, UTC); unused when the clock is read.</summary>
        public long Time { get; }

        /// <summary>The server's clock as it answers: its UTC time in ticks.</summary>
        [Serializable, GardalorSerializable]
        public class McTimeStatus
        {
            public long UtcTicks { get; set; }
        }
    }
}
