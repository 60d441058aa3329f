using System;

namespace Tracking.Client
{
    /// <summary>
    /// What the tracking overlay shows on one viewer; every layer is on until the user turns it off.
    /// </summary>
    [Serializable]
    internal class TrackerVisualizerParams
    {
        public bool IsDrawTracks = true;

        public bool IsDrawZones = true;

        public bool IsDrawTrackRects = true;

        public bool ShowWarningMessages = true;
    }
}
