/*
 * Holds the dependencies the cameras tab editor needs, and the view reads them back from its
 * properties when it binds. Initialize stores them and subscribes to the common editor's
 * stage-change and config-applying events, re-raising each through its own event of the same name.
 * It then calls the finish-loading callback. Dispose removes those two subscriptions and drops the
 * handlers of three of its own events.
 */
using System;

namespace Configurator.TabCameras
{
    internal class ChannelsConfigEditorVm : Common.ConfigEditorVm,IDisposable
    {
        /// <summary>
        /// Source of the re-raised events and target of archive configuration; it is set only in
        /// Initialize, so Dispose and NotifyConfigureArchiveExecuted need Initialize to have run.
        /// </summary>
        private MainMenu.CommonConfigEditorVm _commonConfigEditorVm;
        #region Public properties
        /// <summary>
        /// Filled by injection; Initialize copies it into WindowPresenter, so injection must come
        /// before Initialize or the property stays null.
        /// </summary>
        [Gardalor.InjectableField]
        private GUISDK.GuiEngine.IWindowPresenter _windowPresenter;

        public Common.IChannelServerProvider ChannelServerProvider
        {
            get;
            private set;
        }

        public DeviceInfoProvider DeviceInfoProvider
        {
            get;
            private set;
        }

        public ICamerasViewModelsFactory CamerasViewModelsFactory
        {
            get;
            private set;
        }

        public bool IsFakeConnect
        {
            get;
            private set;
        }

        public DisabledFeaturesInfo DisabledFeaturesInfo
        {
            get;
            private set;
        }

        public ConfiguratorServerInfo ConfiguratorServerInfo
        {
            get;
            private set;
        }

        public MainMenu.IChannelsTestingStatusStorage ChannelsTestingStatusStorage
        {
            get;
            private set;
        }

        public Gardalor.Config.CommonConfig CommonConfig
        {
            get;
            private set;
        }

        public GUISDK.GuiEngine.IWindowPresenter WindowPresenter
        {
            get;
            private set;
        }

        public Action FinishLoading
        {
            get;
            private set;
        }

        public Action StartLoading
        {
            get;
            private set;
        }

        /// <summary>
        /// Camera the view selects when it binds; Guid.Empty means no selection is requested.
        /// </summary>
        public Guid InitialCameraId
        {
            get;
            private set;
        }
        #endregion

        #region Events

        public event Action NeedDetachOldEvents;

        public event Action NeedAddChannelFromHelp;

        public event Action StageChanged;

        public event Action ConfigApplying;

        #endregion

        /// <summary>
        /// Must run before the view gets this object as its data context, because the view reads
        /// every property when it binds. A second call adds a second subscription to each common
        /// editor event, so each would be raised twice.
        /// </summary>
        public void Initialize(DeviceInfoProvider deviceInfoProvider, DisabledFeaturesInfo disabledFeaturesInfo,
            ConfiguratorServerInfo configuratorServerInfo, Gardalor.Config.CommonConfig commonConfig, MainMenu.CommonConfigEditorVm commonConfigEditorVm,
            MainMenu.IChannelsTestingStatusStorage channelsTestingStatusStorage, bool isFakeConnect, Action finishLoading,
            Common.IChannelServerProvider channelServerProvider, ICamerasViewModelsFactory camerasViewModelsFactory, Action startLoading)
        {
            _commonConfigEditorVm = commonConfigEditorVm;
            DeviceInfoProvider = deviceInfoProvider;
            CamerasViewModelsFactory = camerasViewModelsFactory;
            ChannelServerProvider = channelServerProvider;
            FinishLoading = finishLoading;
            IsFakeConnect = isFakeConnect;
            ChannelsTestingStatusStorage = channelsTestingStatusStorage;
            DisabledFeaturesInfo = disabledFeaturesInfo;
            ConfiguratorServerInfo = configuratorServerInfo;
            CommonConfig = commonConfig;
            WindowPresenter = _windowPresenter;
            StartLoading = startLoading;
            _commonConfigEditorVm.StageChanged += OnStageChanged;
            _commonConfigEditorVm.ConfigApplying += RaiseConfigApplying;
            // Each Initialize clears the selection request; only OnCameraChanged sets a camera
            // afterwards.
            InitialCameraId = Guid.Empty;
            
            FinishLoading?.Invoke();
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Выполняет определяемые приложением задачи, связанные с удалением или высвобождением неуправляемых ресурсов.
        /// </summary>
        /// <filterpriority>2</filterpriority>
        public void Dispose()
        {
            // Needs _commonConfigEditorVm, which only Initialize sets.
            _commonConfigEditorVm.StageChanged -= OnStageChanged;
            _commonConfigEditorVm.ConfigApplying -= RaiseConfigApplying;
            // Clearing these event fields detaches every handler the view added to them.
            StageChanged = null;
            NeedAddChannelFromHelp = null;
            NeedDetachOldEvents = null;
        }

        #endregion

        public void OnCameraChanged(Guid cameraId)
        {
            InitialCameraId = cameraId;
        }

        public bool IsSmallSize
        {
            get => NotifyPropertyGet(() => IsSmallSize);
            set => NotifyPropertySet(() => IsSmallSize, value);
        }

        internal void DetachOldEvents()
        {
            NeedDetachOldEvents?.Invoke();
        }

        /// <summary>
        /// The argument is ignored; subscribers such as the view's editor do the actual adding.
        /// </summary>
        public void AddChannelFromHelp(object o)
        {
            NeedAddChannelFromHelp?.Invoke();
        }

        /// <summary>
        /// Called by the view when its editor asks to configure a server's archive.
        /// </summary>
        public void NotifyConfigureArchiveExecuted(Guid serverId)
        {
            _commonConfigEditorVm.ConfigureArchive(serverId);
        }

        /// <summary>
        /// The view subscribes StopChannelTesting to StageChanged, so a stage change in the common
        /// editor stops channel testing.
        /// </summary>
        private void OnStageChanged()
        {
            StageChanged?.Invoke();
        }

        private void RaiseConfigApplying()
        {
            ConfigApplying?.Invoke();
        }
    }
}
