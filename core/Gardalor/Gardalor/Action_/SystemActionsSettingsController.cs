using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;

namespace Gardalor.Action_
{
    /// <summary>Reads and writes the actions run on a system event; an event holds one action of each type.</summary>
    public class SystemActionsSettingsController
    {
        private readonly SystemActionsSettings _settings;

        public SystemActionsSettingsController(SystemActionsSettings settings)
        {
            _settings = settings;
        }

        /// <summary>The event's action of this type (by type id), or a new one that is kept only once saved.</summary>
        public T GetOrCreateAction<T>(Guid eventId, Guid actionId) where T : ActionBase, new()
        {
            List<ActionBase> actions;
            if (_settings.ActionsByEventId.TryGetValue(eventId, out actions))
            {
                var action = actions.FirstOrDefault(item => item.GetType().GUID == actionId) as T;
                if (action != null)
                {
                    return action;
                }
            }
            return new T();
        }

        /// <summary>Keeps the action for the event in place of the event's earlier action of its type.</summary>
        public void SaveAction(Guid eventId, ActionBase action)
        {
            List<ActionBase> actions;
            if (!_settings.ActionsByEventId.TryGetValue(eventId, out actions))
            {
                actions = new List<ActionBase>();
                _settings.ActionsByEventId[eventId] = actions;
            }
            actions.RemoveAll(item => item.GetType().GUID == action.GetType().GUID);
            actions.Add(action);
        }
    }
}
