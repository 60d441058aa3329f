using System;
using System.Collections.Generic;
using Gardalor.Action_;

namespace Gardalor.Config
{
    /// <summary>The actions the system runs on its own events, by the event's type id.</summary>
    [Serializable]
    public class SystemActionsSettings
    {
        public Dictionary<Guid, List<ActionBase>> ActionsByEventId { get; set; } = new Dictionary<Guid, List<ActionBase>>();
    }
}
