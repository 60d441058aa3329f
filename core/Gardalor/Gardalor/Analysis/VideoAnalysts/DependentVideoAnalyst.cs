using System;

namespace Gardalor.Analysis.VideoAnalysts
{
    /// <summary>
    /// An analyst that works on the result of a base analyst (AnalystId) instead of the bare frame: the
    /// server starts the base analyst of the channel first and hands its result with each frame, at
    /// most once per ProcessingInterval, while IsFrameAnalysisEnabled.
    /// </summary>
    public abstract class DependentVideoAnalyst : VideoAnalyst
    {
        /// <summary>
        /// Id of the base analyst this one depends on.
        /// </summary>
        public abstract Guid AnalystId { get; }

        public abstract VAPixelFormat PixelFormat { get; }

        public abstract bool IsFrameAnalysisEnabled { get; }

        /// <summary>
        /// False when the analyst must be initialized alone, not beside other analysts of the server.
        /// </summary>
        public abstract bool AllowsConcurrentInit { get; }

        public abstract TimeSpan ProcessingInterval { get; }

        public abstract void Initialize(Guid analyticChannelIdentifier, IPluginAnalystToolSet tools, PluginEnvironment pluginEnvironment,
            BaseVideoAnalyst dependencyBaseVideoAnalyst);

        /// <summary>
        /// Started like any analyst, before its base analyst is known to it.
        /// </summary>
        public override void Initialize(Guid channelId, IPluginAnalystToolSet analystToolSet, PluginEnvironment pluginEnv)
        {
            Initialize(channelId, analystToolSet, pluginEnv, null);
        }

        public abstract void ProcessFrame(ImageData imageData, MotionMap motionMap, IVideoAnalystBaseData dependencyBif);

        public abstract void OnStop();

        /// <summary>
        /// A <see cref="Supported"/> value.
        /// </summary>
        public abstract object GetInitializationStatus();
    }
}
