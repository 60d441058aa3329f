/*
 * Plugin entry point. The host calls Initialize, which registers the event type and its processor,
 * registers an external system under FaceSyncId, and attaches settings-control and face-provider
 * factories keyed by that id. Initialize also fetches a named logger from the host and stores it
 * in a static property, so Logger stays null until Initialize has run and is then shared by all
 * plugin code.
 */
namespace MiteNo
{
    using System;
    using System.Runtime.InteropServices;
    using Gardalor;
    using Gardalor.ExternalSystemSync;

    /// <summary>
    /// Определение плагина RusGuard
    /// </summary>
    [PluginHasSettings]
    [Guid("D66FFF77-E1E8-4F3E-9B3B-7BF1489CC34D")]
    [PluginGUILocalizedName("Plugins.Integration.RusGuard.PluginName")]
    public class MiteNoDefenition : IPlugin
    {
        /// <summary>
        /// Идентификатор внешней системы для синхронизации лиц.
        /// </summary>
        internal static Guid FaceSyncId = Guid.Parse("5AE21D8C-980D-4E00-A71D-F844D5625F64");
        /// <summary>
        /// Static, so MiteNoDefenition.Logger is shared by the whole plugin and stays null
        /// until Initialize runs.
        /// </summary>
        private static IMcLogger _logger;

        /// <inheritdoc/>
        public Guid Id => new Guid("AF069107-4946-4333-92E6-80DDE1A29DB8");

        /// <inheritdoc/>
        public string Name => "Plugins.Integration.RusGuard.PluginName";

        /// <inheritdoc/>
        public string Manufacturer => "MACROSCOP SDK";

        /// <inheritdoc/>
        public void Initialize(IPluginHost host)
        {
            host.RegisterExternalEvent(typeof(RusGuardEvent));
            host.RegisterEventProcessor(typeof(RusGuardEventProcessor));
            // A single converter instance is given to both factories registered below.
            var jsonConverter = host.GetJsonConverter();
            host.RegisterExternalSystem(FaceSyncId, "RusGuard");
            host.RegisterExternalSystemSettingsControlFactory(FaceSyncId, new RusGuardSyncSettingsControlFactory(jsonConverter));
            host.RegisterExternalFaceProviderFactory(FaceSyncId, new RusGuardFaceProviderFactory(jsonConverter));
            // The logger is assigned only after all registrations, so it is still null while they
            // run.
            Logger = host.GetLogManager().GetLogger("RusGuard");
        }

        /// <summary>
        /// The public setter lets any code replace the shared logger.
        /// </summary>
        public static IMcLogger Logger
        {
            get => _logger;
            set => _logger = value;
        }
    }
}
