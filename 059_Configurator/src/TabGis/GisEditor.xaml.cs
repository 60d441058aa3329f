/*
 * Code-behind for the configurator's GIS map editor. Initialize builds the map adapter, overlays
 * provider, object finder and controllers from a CommonConfig, and passes several of the same
 * instances to the map, tool panel, channel tree and overlay selector view models. Those instances
 * then become the data contexts of the child views, so all panels act on one plan model.
 * SaveGisConfig serializes that model back into GisConfig.GisPlan, so it needs Initialize to have
 * run first. Dispose releases the two view models the editor keeps and unbinds the views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Gis.ChannelsSelector;
using Gardalor.GUI.Gis.Controllers;
using Gardalor.GUI.Gis.GMapAdapter;
using Gardalor.GUI.Gis.MainView;
using Gardalor.GUI.Gis.OverlaysProvider;
using Gardalor.GUI.Gis.OverlaysSelector;
using Gardalor.GUI.Gis.StateManager;
using Gardalor.GUI.Gis.UIServices.Factory;
using Gardalor.GUI.Gis.UIServices.Finder;
using Gardalor.GUI.GIS.MapProvider;
using Gardalor.GUI.GIS.UIServices;
using Gardalor.GUI.Gis.ContentPermissionsProvider;
using Gardalor.GUI.Gis.ToolPanel;
using Gardalor.GUI.LocalViews;
using Gardalor.RealTimeFrameProviding;

namespace Configurator.TabGis
{
    /// <summary>
    /// Interaction logic for GisEditor.xaml
    /// </summary>
    public partial class GisEditor : IDisposable
    {
        /// <summary>
        /// Set by Initialize; SaveGisConfig overwrites the plan string in its GisConfig.
        /// </summary>
        private CommonConfig _commonConfig;
        /// <summary>
        /// Owned by this editor and disposed in Dispose; SaveGisConfig reads the plan model through
        /// it.
        /// </summary>
        private GisViewModel _gisViewModel;
        private ToolPanelViewModel _toolPanelViewModel;

        public GisEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The null-conditional calls let Dispose run even if Initialize never did.
        /// </summary>
        public void Dispose()
        {
            _gisViewModel?.Dispose();
            _toolPanelViewModel?.Dispose();

            GisView.DataContext = null;
            ToolPanel.DataContext = null;
            ChannelsView.DataContext = null;
            // The inner selector control is unbound before its containing control.
            OverlaysSelector.OverlaysSelector.DataContext = null;
            OverlaysSelector.DataContext = null;
        }

        /// <summary>
        /// Order matters: the overlays provider must exist before the objects finder and objects
        /// controller, which both take its GisPlanModel. Also, the IOs already on the plan are
        /// found before the channel tree view model is built.
        /// </summary>
        public void Initialize(CommonConfig commonConfig, IRtChannelsProvider rtChannelsProvider,
            ITimeZoneSettingsProvider timeZoneSettingsProvider)
        {
            _commonConfig = commonConfig;

            var contentPermissionsProvider = new ConfiguratorContentPermissionsProvider();
            var gisMapAdapter = new GmapAdapter(GisView, contentPermissionsProvider);
            var overlaysProvider = CreateGisOverlaysProvider(commonConfig);
            var overlaysController = new OverlaysController(overlaysProvider);
            var objectsFinder = new ObjectsFinder(overlaysProvider.GisPlanModel);
            var selectorController = new SelectorController();
            var uiEventsProxy = new UiEventsProxy();
            var configHolder = new CommonConfigHolder(commonConfig);
            var eventsManager = new EventsManager(rtChannelsProvider, configHolder);
            var gisMapProviderController = new GisMapProviderController(commonConfig.GisConfig);
            // Ids of all channels under the root security object; the channel tree is given only
            // these.
            var viewLoadChannels = GetAllowedChannelsForTree(commonConfig.ChannelsConfig.RootSecObject);

            // IOs already placed on the loaded plan, passed to the channel tree view model.
            var iosInPlan = objectsFinder.FindAllIos();

            var channelsSelectorController = new ChannelsViewModel(overlaysController, contentPermissionsProvider,
                commonConfig.ChannelsConfig.RootSecObject, ChannelsView.ChannelsTree, iosInPlan, viewLoadChannels);
            var objectsController = CreateObjectsController(gisMapAdapter, contentPermissionsProvider, uiEventsProxy,
                overlaysProvider, selectorController, objectsFinder, eventsManager);


            _gisViewModel = CreateGisViewModel(gisMapAdapter, overlaysProvider, overlaysController,
                contentPermissionsProvider, selectorController, channelsSelectorController, objectsController,
                commonConfig.ChannelsConfig, uiEventsProxy, eventsManager, timeZoneSettingsProvider);

            _toolPanelViewModel = new ToolPanelViewModel(gisMapAdapter,
                overlaysProvider, overlaysController, contentPermissionsProvider, selectorController,
                uiEventsProxy, objectsController, gisMapProviderController);

            var overlaySelectorVm = new OverlaysSelectorViewModel(overlaysProvider,
                overlaysController, gisMapAdapter, contentPermissionsProvider, OverlaysSelector.OverlaysSelector);

            var mapProviderVm = new MapProviderSelectorVm(gisMapProviderController);

            GisView.DataContext = _gisViewModel;
            ToolPanel.DataContext = _toolPanelViewModel;
            MapProviderSelector.DataContext = mapProviderVm;
            ChannelsView.DataContext = channelsSelectorController;
            OverlaysSelector.DataContext = overlaySelectorVm;
        }

        public void SaveGisConfig()
        {
            // Replaces whatever plan string was stored before with the current state of the shared
            // plan model.
            _commonConfig.GisConfig.GisPlan = _gisViewModel.OverlaysProvider.GisPlanModel.Serialize(); //настройки плана в конфиг          
        }

        private ICollection<Guid> GetAllowedChannelsForTree(SecObject rootObject)
        {
            // Builds a new list from GetAllChannels, one id per channel returned.
            return rootObject.GetAllChannels().Select(t => t.Id).ToList();
        }

        /// <summary>
        /// Adds the viewer builder, a full-screen controller on GisView's container, and no-op
        /// guardian and channels-in-view implementations; the caller supplies every other
        /// dependency.
        /// </summary>
        private GisViewModel CreateGisViewModel(IGMapAdapter gmapAdapter, IOverlaysProvider overlaysProvider
            , IOverlaysController overlaysController
            , IContentPermissionsProvider contentPermissionsProvider,
            SelectorController selectorController, IChannelsSelectorController channelsSelectorController,
            ObjectsController objectsController, ChannelsConfig channelsConfig,
            UiEventsProxy uiEventsProxy, EventsManager eventsManager, 
            ITimeZoneSettingsProvider timeZoneSettingsProvider)
        {
            var guardian = new FakeGuardian() as IGuardian;
            var viewerBuilder = new ConfiguratorViewerBuilder(timeZoneSettingsProvider);
            var fullScreenController = new FullScreenController(GisView.FullScreenContainer, true);
            var channelsInViewController = new FakeGisChannelsInViewController();

            return new GisViewModel(gmapAdapter, overlaysProvider, overlaysController, fullScreenController,
                viewerBuilder, contentPermissionsProvider, selectorController, channelsSelectorController,
                objectsController, channelsConfig,
                uiEventsProxy, guardian, eventsManager, channelsInViewController);
        }

        private GisOverlaysProvider CreateGisOverlaysProvider(CommonConfig commonConfig)
        {
            // Built from the channels config and handed to LoadStaticSettings along with the
            // stored plan string.
            var pathToMapDataProvider = new FilePathProvider(commonConfig.ChannelsConfig);

            // The plan model is rebuilt from the serialized GisPlan string that SaveGisConfig
            // writes.
            var model = GisOverlaysProvider.LoadStaticSettings(commonConfig.GisConfig.GisPlan,
                pathToMapDataProvider);

            return new GisOverlaysProvider(model);
        }

        private ObjectsController CreateObjectsController(IGMapAdapter gMapAdapter,
            IContentPermissionsProvider contentPermissionsProvider,
            UiEventsProxy uiEventsProxy,
            IOverlaysProvider overlaysProvider,
            SelectorController selectorController,
            ObjectsFinder objectsFinder,
            EventsManager eventsManager)
        {
            // One factory instance is created here and given only to this objects controller.
            var objectsFactory =
                new ObjectsFactoryFlyweight(gMapAdapter, contentPermissionsProvider, uiEventsProxy);
            var objectsController = new ObjectsController(gMapAdapter,
                overlaysProvider.GisPlanModel, selectorController, objectsFinder, objectsFactory, eventsManager);

            return objectsController;
        }
    }
}
