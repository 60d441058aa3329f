using System;
using System.Collections.Generic;
using Gardalor.Scenario;
using Gardalor.Schedule;

namespace Gardalor.Config
{
    /// <summary>A camera channel of the config, with the analytics modules attached to it.</summary>
    public class SecChannel : IChannelDescription
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public bool IsDisabled { get; set; }

        public string IpAndPort { get; set; }

        public string Password { get; set; }

        public List<Guid> AttachedAnalysts { get; set; } = new List<Guid>();

        /// <summary>The serialized settings of each attached analyst (see SettingsSerializer.DeserializeAnalystSettings).</summary>
        public Dictionary<Guid, byte[]> AnalystsSettings { get; set; } = new Dictionary<Guid, byte[]>();

        /// <summary>The scenario actions run on each event of the channel, by event id.</summary>
        public Dictionary<Guid, List<ScenarioAction>> EventHandlers { get; set; } = new Dictionary<Guid, List<ScenarioAction>>();

        public List<ScheduledTask> SheduledTasksList { get; set; } = new List<ScheduledTask>();

        public List<Guid> AttachedEventProcessors { get; set; } = new List<Guid>();

        /// <summary>The serialized settings of each attached event processor.</summary>
        public Dictionary<Guid, byte[]> EventProcessorsSettings { get; set; } = new Dictionary<Guid, byte[]>();

        public bool MulticastEnabled { get; set; }

        /// <summary>A hash of the channel's settings, as UpdateHashString last computed it.</summary>
        public string HashString { get; set; }

        /// <summary>Computes HashString from the channel's settings (HashString itself left out).</summary>
        public void UpdateHashString()
        {
            HashString = null;
            HashString = MD5Helper.MD5Hash(Newtonsoft.Json.JsonConvert.SerializeObject(this));
        }

        /// <summary>The multicast group address the channel is sent to.</summary>
        public string MulticastGroup { get; set; }
    }
}
