using System;

namespace Gardalor.Analysis
{
    /// <summary>
    /// The server side of a video-analytics plug-in: the server creates one per channel it is set on,
    /// calls Initialize with the channel's settings, hands it every frame with the motion found in it,
    /// passes it the commands sent from clients and disposes it when the channel stops. Events it
    /// raises through GenerateEvent reach clients and, when saved, the archive.
    /// </summary>
    public abstract class VideoAnalyst : IDisposable
    {
        /// <summary>
        /// Set by the server before Initialize.
        /// </summary>
        public VideoAnalystEventDelegate GenerateEvent { get; set; }

        public virtual void Initialize(Guid channelId, IPluginAnalystToolSet analystToolSet, PluginEnvironment pluginEnv)
        {
        }

        /// <summary>
        /// One frame of the channel; motionMap is null when nothing moved.
        /// </summary>
        public virtual void ProcessFrame(ImageData image, MotionMap motionMap, BackgroundImage background)
        {
        }

        /// <summary>
        /// A command a client sent to this analyst; the answer goes back to the client.
        /// </summary>
        public virtual object ProcessCommand(object command)
        {
            return null;
        }

        /// <summary>
        /// Server-side settings dialog; an analyst without one returns the settings unchanged.
        /// </summary>
        public virtual PluginSettings SetSettings(Guid channel, ISettingsHost settingsHost, PluginSettings settings)
        {
            return settings;
        }

        public virtual object GetAdditionalInfo()
        {
            return null;
        }

        public virtual object GetAdditionalInfo(object[] args)
        {
            return null;
        }

        public virtual void Dispose()
        {
        }
    }
}
