/*
 * View model for the video-analytics tab. It owns the shared configuration and wires the tree
 * controller's selection to a per-analytic `AnalyticVm`. The controller is assigned after
 * construction; assigning it subscribes to selection, builds the tree and recreates
 * `AnalyticsInfo`. Each tree selection disposes the previous `AnalyticVm`, creates a new one, and
 * re-raises that analytic's camera-navigation requests as `ToCameraGoing`.
 */
using System;
using System.Linq.Expressions;
using Gardalor;
using Gardalor.Config;
using Configurator.Common;
using GUISDK;
using Localization.Strings;

namespace Configurator.TabVideoAnalytics
{
    internal class VideoAnalyticsVm : ConfigEditorVm, IDisposable
    {
        private readonly bool _canUserModifyCameras;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly ICamerasInAnalyticsViewModelsFactory _camerasInAnalyticsViewModelsFactory;
        private readonly DeviceInfoProvider _deviceInfoProvider;
        private readonly AnalyticScheduledTasksProvider _analyticScheduledTasksProvider;
        private VideoAnalyticsTreeController _videoAnalyticsTreeController;
        private IPluginClientToolSet _pluginClientToolSet;

        /// <summary>
        /// `finishLoading` is invoked synchronously at the end of construction, once all fields are
        /// set.
        /// </summary>
        public VideoAnalyticsVm(CommonConfig config, bool canUserModifyCameras, Action finishLoading,
                    IUserInteractiveService userInteractiveService,
                    ICamerasInAnalyticsViewModelsFactory camerasInAnalyticsViewModelsFactory,
                    DeviceInfoProvider deviceInfoProvider,
                    IPluginClientToolSet pluginClientToolSet)
        {
            _canUserModifyCameras = canUserModifyCameras;
            CommonConfig = config;
            FinishLoading = finishLoading;
            _userInteractiveService = userInteractiveService;
            _camerasInAnalyticsViewModelsFactory = camerasInAnalyticsViewModelsFactory;
            _deviceInfoProvider = deviceInfoProvider;
            _pluginClientToolSet = pluginClientToolSet;
            // One scheduled-tasks provider is created here and passed to every `AnalyticVm` this
            // view model creates.
            _analyticScheduledTasksProvider = new AnalyticScheduledTasksProvider(CommonConfig);

            FinishLoading?.Invoke();
        }      
      
        /// <summary>
        /// Carries the channel id from the selected analytic's own `ToCameraGoing` event.
        /// </summary>
        public event Action<Guid> ToCameraGoing;
        public Action FinishLoading { get; }
        public CommonConfig CommonConfig { get; }

        /// <summary>
        /// Changing the filter rebuilds the tree straight away. Before a controller is assigned,
        /// the value is only stored and is used by the first `Build`.
        /// </summary>
        public bool ShowOnlyActiveAnalytics
        {
            get
            {
                return NotifyPropertyGet(() => ShowOnlyActiveAnalytics);
            }
            set
            {
                NotifyPropertySet(() => ShowOnlyActiveAnalytics, value);
                _videoAnalyticsTreeController?.Build(value);
            }
        }
        
        public VideoAnalyticsTreeController VideoAnalyticsTreeController
        {
            get
            {
                return _videoAnalyticsTreeController;
            }
            // The handler is removed from the old controller first, so only the current tree can
            // change the selection.
            set
            {
                if (_videoAnalyticsTreeController != null)
                {
                    _videoAnalyticsTreeController.SelectionChanged -= ChangeSelectedUserOrGroup;
                }

                _videoAnalyticsTreeController = value;
                _videoAnalyticsTreeController.SelectionChanged += ChangeSelectedUserOrGroup;
                // Builds with the current filter value, so a filter set before assignment takes
                // effect here.
                _videoAnalyticsTreeController.Build(ShowOnlyActiveAnalytics);
                // `AnalyticsInfo` is rebuilt from the current channels each time a controller is
                // assigned.
                AnalyticsInfo = new AnalyticsInfo(CommonConfig.ChannelsConfig.RootSecObject.channels, CommonConfig);
            }
        }

        public VideoAnalyticTreeViewModel SelectedTreeViewModel
        {
            get
            {
                return NotifyPropertyGet(() => SelectedTreeViewModel);
            }
            // A new `AnalyticVm` is created on every assignment, even if the same node is selected
            // again.
            set
            {
                NotifyPropertySet(() => SelectedTreeViewModel, value);

                if(SelectedAnalyticVm != null)
                {
                    // The previous analytic view model is disposed before it is replaced, so only
                    // one is live at a time.
                    SelectedAnalyticVm.Dispose();
                }

                // Reads back the value just stored through the property getter.
                SelectedAnalyticVm = new AnalyticVm(SelectedTreeViewModel, 
                                                    _canUserModifyCameras,
                                                    _analyticScheduledTasksProvider, 
                                                    _userInteractiveService,
                                                    CommonConfig.ChannelsConfig.SecChannels,
                                                    _camerasInAnalyticsViewModelsFactory, 
                                                    _deviceInfoProvider, 
                                                    _pluginClientToolSet);
                SelectedAnalyticVm.ToCameraGoing += RaiseToCameraGoing;
            }
        }
        
        public AnalyticVm SelectedAnalyticVm
        {
            get
            {
                return NotifyPropertyGet(() => SelectedAnalyticVm);
            }
            set
            { 
                NotifyPropertySet(() => SelectedAnalyticVm, value);
            }
        }

        public AnalyticsInfo AnalyticsInfo
        {
            get => NotifyPropertyGet(() => AnalyticsInfo);
            set => NotifyPropertySet(() => AnalyticsInfo, value);
        }

        /// <summary>
        /// Clears all `ToCameraGoing` subscribers and disposes the currently shown analytic view
        /// model, if any.
        /// </summary>
        public void Dispose()
        {
            ToCameraGoing = null;
            SelectedAnalyticVm?.Dispose();
        }

        /// <summary>
        /// Handler for the controller's `SelectionChanged`; it routes each tree selection into
        /// `SelectedTreeViewModel`.
        /// </summary>
        private void ChangeSelectedUserOrGroup(VideoAnalyticTreeViewModel videoAnalyticTreeViewModel)
        {
            SelectedTreeViewModel = videoAnalyticTreeViewModel;
        }

        /// <summary>
        /// Re-raises an analytic's camera request to this view model's own subscribers.
        /// </summary>
        private void RaiseToCameraGoing(Guid channelId)
        {
            ToCameraGoing?.Invoke(channelId);
        }
    }
}
