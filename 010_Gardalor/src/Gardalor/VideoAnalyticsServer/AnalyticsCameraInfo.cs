/*
 * Holds one camera's analytics configuration as a serializable record: stream, rotation,
 * motion-detection and perspective settings, plus per-analyst settings keyed by analyst Guid.
 */
using System;
using System.Collections.Generic;
using Gardalor.Analysis;
using Gardalor.Config;
using Gardalor.Network.WebSockets.Dto;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.VideoAnalyticsServer
{
    [Serializable]
    class AnalyticsCameraInfo
    {
        public Guid CameraId { get; set; }
        /// <summary>
        /// The byte arrays are stored without being interpreted, and both collections start null
        /// because nothing here initialises them.
        /// </summary>
        public Dictionary<Guid, byte[]> AnalystsSettings { get; set; }
        public List<Guid> AttachedAnalystsForEditing { get; set; }
        public int AnalyzeTemp { get; set; }
        public SubStreamParameters StreamSettings { get; set; }
        public RotationModes StreamRotationMode { get; set; }
        public MotionDetectionSettings MotionDetectionSettings { get; set; }
        public PerspectiveInitialiseSettings PerspectiveSettings { get; set; }
    }
}
