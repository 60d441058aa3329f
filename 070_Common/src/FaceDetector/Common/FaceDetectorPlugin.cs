/*
 * Describes the face detector plugin to the host; Initialize registers the face-detected event
 * type and then stores the host's factory in PluginHostFactories, whose Factory stays null until
 * Initialize has run.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor;

using Localization;

namespace FaceDetector.Common
{
    [Guid("A8961185-C0D5-4C74-BCF3-0596E4F3DAEF")]
    internal sealed class FaceDetectorPlugin : IPlugin
    {
        /// <inheritdoc />
        public Guid Id
        {
            // Returns the same value as the Guid attribute on the class, so the two must change
            // together.
            get { return new Guid("A8961185-C0D5-4C74-BCF3-0596E4F3DAEF"); }
        }

        /// <inheritdoc />
        public string Name
        {
            get { return Strings.Configurator.ChannelTab.FaceDetector; }
        }

        public string Copyright
        {
            get { return "Example Vendor Inc."; }
        }

        /// <inheritdoc />
        public void Initialize(IPluginHost host)
        {
            // регистрираме типовете събития
            host.RegisterExternalEvent(typeof(Gardalor.RealTimeFrameProviding.FaceDetectedEvent));

            // устанавливаме фабрики для чтения сущностей
            PluginHostFactories.Init(host);
        }
    }
}
