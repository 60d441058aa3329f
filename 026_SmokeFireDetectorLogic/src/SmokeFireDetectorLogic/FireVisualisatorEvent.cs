/*
 * Fire visualisation event with no state or behaviour of its own: it hands the zone rectangle and
 * detector state to SmokeFireBaseEvent and differs from its siblings only by type and Guid.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

using Gardalor;
using Gardalor.RealTimeFrameProviding;

namespace SmokeFireDetectorLogic
{
    /// <summary>
    /// The EventSource value equals the Guid that SmokeFireDetectorPlugin returns from Id.
    /// </summary>
    [Serializable]
    [EventNotUseInScenarios]
    [EventSource("F41B3543-2738-4D8B-9FCE-E2399A7E9220")]
    [Guid("C558AA60-55AD-4012-8EFD-60FF9191C96B")]
    public class FireVisualisatorEvent : SmokeFireBaseEvent
    {
        public FireVisualisatorEvent(Rect smokeZoneFrame, DetectorState state)
            : base(smokeZoneFrame, state)
        {
        }
    }
}
