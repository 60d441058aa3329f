using System;
using System.Runtime.InteropServices;
using Gardalor.Scenario;

namespace Gardalor.RealTimeFrameProviding.SaveableEvents.UserActions
{
    /// <summary>
    /// A user ran one of a channel's user scenarios by hand; the scenario editor keeps user scenarios'
    /// actions under this event type's Guid, so it is no system scenario of its own.
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("A1F49B10-E375-4914-9DAC-25274CFCCC1A")]
    [EventNotUseInScenarios]
    public class UserScenariosEvent : RawEvent
    {
        public UserScenario UserScenario;

        public UserInitiator UserInitiator;
    }
}
