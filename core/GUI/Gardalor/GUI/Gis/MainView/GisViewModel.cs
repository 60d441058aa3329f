using System;
using Gardalor.Config;
using Gardalor.GUI.Gis.ChannelsSelector;
using Gardalor.GUI.Gis.ContentPermissionsProvider;
using Gardalor.GUI.Gis.Controllers;
using Gardalor.GUI.Gis.GMapAdapter;
using Gardalor.GUI.Gis.OverlaysProvider;
using Gardalor.GUI.Gis.StateManager;
using Gardalor.GUI.Gis.UIServices.Interfaces;
using Gardalor.GUI.GIS.UIServices;
using Gardalor.GUI.LocalViews;
using GUISDK.Helpers;

namespace Gardalor.GUI.Gis.MainView
{
    /// <summary>The model of the map: the plan, its objects and the viewers it opens for channels.</summary>
    public class GisViewModel : BaseViewModel, IDisposable
    {
        private readonly IGuardian _guardian;

        public GisViewModel(IGMapAdapter gMapAdapter, IOverlaysProvider overlaysProvider, IOverlaysController overlaysController,
            IFullScreenController fullScreenController, IViewerBuilder viewerBuilder, IContentPermissionsProvider contentPermissionsProvider,
            SelectorController selectorController, IChannelsSelectorController channelsSelectorController, ObjectsController objectsController,
            ChannelsConfig channelsConfig, UiEventsProxy uiEventsProxy, IGuardian guardian, EventsManager eventsManager,
            IChannelsInViewController channelsInViewController)
        {
            OverlaysProvider = overlaysProvider;
            OverlaysController = overlaysController;
            FullScreenController = fullScreenController;
            ViewerBuilder = viewerBuilder;
            ChannelsSelectorController = channelsSelectorController;
            ChannelsConfig = channelsConfig;
            _guardian = guardian;
        }

        public IOverlaysProvider OverlaysProvider { get; }

        public IOverlaysController OverlaysController { get; }

        public IFullScreenController FullScreenController { get; }

        public IViewerBuilder ViewerBuilder { get; }

        public IChannelsSelectorController ChannelsSelectorController { get; }

        public ChannelsConfig ChannelsConfig { get; }

        public void Dispose()
        {
            _guardian.Dispose();
        }
    }
}
