/*
 * Smoke counterpart of FireVisualisatorEvent: it forwards the zone rectangle and detector state to
 * the shared base, and its own Guid keeps it a distinct event type.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

using Gardalor;
using Gardalor.RealTimeFrameProviding;

namespace SmokeFireDetectorLogic
{
    [Serializable]
    [EventNotUseInScenarios]
    [EventSource("F41B3543-2738-4D8B-9FCE-E2399A7E9220")]
    [Guid("A978E433-F749-4A67-8919-7655E93034C1")]
    public class SmokeVisualisatorEvent : SmokeFireBaseEvent
    {
        /// <summary>
        /// Adds nothing beyond the base constructor, so everything the event carries lives in
        /// SmokeFireBaseEvent.
        /// </summary>
        public SmokeVisualisatorEvent(Rect smokeZoneFrame, DetectorState state)
            : base(smokeZoneFrame, state)
        {

        }
    }
}
