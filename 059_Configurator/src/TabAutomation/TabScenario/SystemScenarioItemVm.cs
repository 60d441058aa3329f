/*
 * Scenario item for a system event on a channel, built from an EventDescription whose GUID is
 * passed to the base as the item's identifier. Its actions live in the channel's EventHandlers
 * under that event. TryGetScenarioActions looks them up by EventDescription.GUID, and deletion
 * removes the entry.
 */
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Scenario;
using GUISDK;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Configurator.TabAutomation.TabScenario
{
    class SystemScenarioItemVm : ScenarioItem
    {
        public SystemScenarioItemVm(string name, EventDescription eventDescription, SecChannel chDef,
            bool canModify, IUserInteractiveService userInteractiveService, List<ScenarioAction> actions)
            :
            base(name, eventDescription.GUID, chDef, canModify, userInteractiveService, actions)
        {
            EventDescription = eventDescription;
        }

        public EventDescription EventDescription { get; }

        public override ScenarioType ScenarioType { get { return ScenarioType.System; } }

        protected override void RaiseDeleteExecuted()
        {
            // Deletion removes the entry keyed by Id, while the lookup below uses
            // EventDescription.GUID directly.
            _chDef.EventHandlers.Remove(Id);
        }

        protected override bool TryGetScenarioActions(out List<ScenarioAction> actions)
        {
            Guid eventGuid = EventDescription.GUID;
            // When the event has no handler entry, the result is false.
            return _chDef.EventHandlers.TryGetValue(eventGuid, out actions);
        }
    }
}
