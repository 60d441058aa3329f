/*
 * View model for the info panel of one SecObject. It builds a list of name and count rows from the
 * object's channels, showing only counts above zero. This covers fixed features and one row per
 * analyst plugin in use. The list is rebuilt on construction, on NotifyAboutObjectChanged, and
 * after the group editor reports success. The add and auto-search commands only raise events for
 * other code to handle. The edit command opens the channels group editor window, and
 * _isEditingEnabled gates it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.Common;
using Configurator.MainMenu;
using Configurator.TabCameras;
using Configurator.TabCameras.TabAnalyze;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization.Strings.Configurator;

namespace Configurator.TabCamerasForSecObject
{
    class ObjectInfoVm : BaseViewModel
    {
        private readonly IWindowPresenter _windowPresenter;
        private readonly ICamerasViewModelsFactory _camerasViewModelsFactory;
        /// <summary>
        /// Read by the edit command's can-execute check. It is false until the constructor finishes
        /// and while EditChannelsGroup is running.
        /// </summary>
        private bool _isEditingEnabled;

        public ObjectInfoVm(CommonConfig                 cmnConfig,
                            SecObject                    secObj,
                            IDeviceInfoProvider   channelDeviceInfoProvider,
                            IAnalystMapProvider          analystMapProvider,
                            IAccessRightProvider         accessProvider,
                            IWindowPresenter             windowPresenter,
                            ICamerasViewModelsFactory    camerasViewModelsFactory)
        {
            _windowPresenter           = windowPresenter;
            _camerasViewModelsFactory  = camerasViewModelsFactory;

            CmnConfig = cmnConfig;
            SecObj    = secObj;

            ChannelDeviceInfoProvider = channelDeviceInfoProvider;
            AnalystMapProvider        = analystMapProvider;
            AccessProvider            = accessProvider;

            ObjectName = ChannelAndObjectNameFitter.TrimObjectNameForHeader(SecObj);
            // Computed once here; later rebuilds of the counters do not update it.
            IsFolderHasNoCameras = SecObj.ChannelsCount == 0;

            // The edit command can run only while _isEditingEnabled is true. The add and
            // auto-search commands have no condition.
            EditChannelsGroupCommand  = new RelayCommand(EditChannelsGroup, o => _isEditingEnabled);
            AddChannelCommand         = new RelayCommand(AddChannel);
            AutoSearchCamerasCommand  = new RelayCommand(AutoSearchCameras);

            InfoItemsViewModels = new ObservableCollection<ObjectInfoItemViewModel>();
            FillItemsViewModels();

            _isEditingEnabled = true;
        }

        public string                              ObjectName            { get { return NotifyPropertyGet(() => ObjectName); } set { NotifyPropertySet(() => ObjectName, value); } }
        public ObservableCollection<ObjectInfoItemViewModel> InfoItemsViewModels   { get; }
        public ICommand AddChannelCommand        { get; }
        public ICommand EditChannelsGroupCommand { get; }
        public ICommand AutoSearchCamerasCommand { get; }
        public bool                                IsFolderHasNoCameras  { get; }
        public event            Action<Guid>       SettingsApplied;
        public event            Action             AddCameraRequested;
        public event            Action             AutoSearchRequested;

        public CommonConfig                        CmnConfig                 { get; }
        public SecObject                           SecObj                    { get; }

        public IDeviceInfoProvider          ChannelDeviceInfoProvider { get; }
        public IAnalystMapProvider                 AnalystMapProvider        { get; }
        public IAccessRightProvider                AccessProvider            { get; }

        public void SetObjectName(ISecObjectOrChanelDescription description)
        {
            // Descriptions for other objects are ignored, so renaming a different object leaves
            // this header unchanged.
            if (description == null || description.Id != SecObj.Id)
            {
                return;
            }

            ObjectName = ChannelAndObjectNameFitter.TrimObjectNameForHeader(description);
        }

        public void NotifyAboutObjectChanged()
        {
            FillItemsViewModels();
        }

        private void FillItemsViewModels()
        {
            // Cleared and rebuilt every time, so rows for features no longer in use disappear.
            InfoItemsViewModels.Clear();

            // One snapshot of the channels is reused for every count below.
            var channels = SecObj.GetAllChannels();
            var count    = channels.Count;
            AddInfoItemsViewModelIfNeed(count, Localization.Strings.Configurator.ChannelsGroupEditor.ChannelsCounterName);

            count = channels.Count(channel => !channel.IsDisabled);
            AddInfoItemsViewModelIfNeed(count, Localization.Strings.Configurator.ChannelsGroupEditor.EnabledChannelsCounterName);

            // Only the alternative streams get rows; the main stream is not counted.
            count = channels.Count(channel => channel.StreamsSettings[StreamTypes.AlternativeStream].IsEnabled);
            AddInfoItemsViewModelIfNeed(count, LiveLogVisualizer.AlternativeStream);

            count = channels.Count(channel => channel.StreamsSettings[StreamTypes.SecondAlternativeStream].IsEnabled);
            AddInfoItemsViewModelIfNeed(count, LiveLogVisualizer.SecondAlternativeStream);

            count = channels.Count(channel => channel.StreamsSettings[StreamTypes.ThirdAlternativeStream].IsEnabled);
            AddInfoItemsViewModelIfNeed(count, LiveLogVisualizer.ThirdAlternativeStream);

            count = channels.Count(channel => channel.ArchiveEnabled);
            AddInfoItemsViewModelIfNeed(count, PermissionsEditor.Archive);

            count = channels.Count(channel => channel.IsUseDeviceArchive);
            AddInfoItemsViewModelIfNeed(count, Localization.Strings.Configurator.ChannelsGroupEditor.DeviceArchive);

            count = channels.Count(channel => channel.IsMotionDetectorEnabled);
            AddInfoItemsViewModelIfNeed(count, Localization.Strings.Configurator.CamDiagnostic.StreamTypeNames.MotionDetector);

            count = channels.Count(channel => channel.IsCamMDEnabled);
            AddInfoItemsViewModelIfNeed(count, Localization.Strings.Configurator.ChannelsGroupEditor.DeviceMotionDetector);

            count = channels.Count(channel => channel.IsIndexatorEnabled);
            AddInfoItemsViewModelIfNeed(count, Localization.Strings.Configurator.ChannelSettingsEditor.MotionObjectsIndexator);

            count = channels.Count(channel => channel.SoundDetectorEnable);
            AddInfoItemsViewModelIfNeed(count, ChannelTab.SoundDetector);


            // One row per plugin definition, matched by the GUID of its AnalystType against each
            // channel's AttachedAnalysts. Plugins no channel uses are left out.
            foreach (var plugin in AnalystMapProvider.GetAllPluginDefinitions())
            {
                var viewModel = new ObjectInfoItemViewModel
                {
                    Name      = plugin.Name
                };

                var pluginId = plugin.AnalystType.GUID;
                count = channels.Count(channel => channel.AttachedAnalysts.Contains(pluginId));

                viewModel.Count = count;

                // Applies the same zero-count rule as AddInfoItemsViewModelIfNeed, written inline
                // here.
                if (count > 0)
                {
                    InfoItemsViewModels.Add(viewModel);
                }
            }
        }

        private void AddInfoItemsViewModelIfNeed(int count, string name)
        {
            // A feature no channel uses gives no row; for example, if no channel has the sound
            // detector, no sound detector row appears.
            if (count == 0)
            {
                return;
            }

            var viewModel = new ObjectInfoItemViewModel
            {
                Name  = name,
                Count = count
            };

            InfoItemsViewModels.Add(viewModel);
        }

        private void AddChannel(object o)
        {
            AddCameraRequested?.Invoke();
        }

        private void AutoSearchCameras(object o)
        {
            AutoSearchRequested?.Invoke();
        }

        private void EditChannelsGroup(object obj)
        {
            // Blocks the edit command from running again until this method returns.
            _isEditingEnabled = false;

            var channelEditorVm = _camerasViewModelsFactory.CreateChannelsGroupEditorVm(
                                                              SecObj, AccessProvider, ChannelDeviceInfoProvider,
                                                              Localization.Strings.Configurator.ChannelsGroupEditor.WindowTitle);
            // CreateChannelSettingsEditorVm runs on the thread pool and is not awaited, so the
            // window below is shown without waiting for it to finish.
            Task.Run
            (
                ()=> 
                {
                    channelEditorVm.CreateChannelSettingsEditorVm();
                    return;
                }
            );

            // Subscribed before the window is shown, so a successful OK rebuilds the counters and
            // raises SettingsApplied.
            channelEditorVm.SuccesfullyOk += OnGroupSettingsApplied;

            _windowPresenter.ShowOkCancel(channelEditorVm, new WindowPresenterOptions(needFullFocus       : false,
                                                                                      colorScheme       : WindowPresenterColorScheme.Dark,
                                                                                      desiredSizeToContent : true));
            // Re-enabled once ShowOkCancel returns.
            _isEditingEnabled = true;
        }

        private void OnGroupSettingsApplied()
        {
            // Counters are rebuilt before listeners hear the object Id, so any handler that reads
            // them sees updated values.
            FillItemsViewModels();

            SettingsApplied?.Invoke(SecObj.Id);
        }
    }
}
