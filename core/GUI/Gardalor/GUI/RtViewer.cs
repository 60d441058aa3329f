using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Gardalor.GUI
{
    /// <summary>
    /// A live video viewer: shows the channel its settings name, with the options applied to it. With
    /// ShowPlugins it runs the plug-ins' overlays registered for the channel's analysts over the video
    /// (the frames themselves are not drawn: this viewer has no video renderer).
    /// </summary>
    public class RtViewer : ContentControl, IDisposable
    {
        private readonly VisualsLayer _drawingPanel = new VisualsLayer();
        private readonly Grid _controlsContainer = new Grid();
        private readonly List<PluginVisualiser> _visualisers = new List<PluginVisualiser>();
        private readonly List<MenuAction> _pluginMenuActions = new List<MenuAction>();

        /// <summary>Each overlay's display options, kept while the viewer lives.</summary>
        private readonly Dictionary<Type, PluginVisualizerParams> _visualizerParams = new Dictionary<Type, PluginVisualizerParams>();

        public RtViewer()
        {
            Content = new Grid { Children = { _drawingPanel, _controlsContainer } };
        }

        public RtViewerInitParams InitParams { get; private set; }

        public RtViewerSettings Settings { get; private set; } = new RtViewerSettings();

        public Guid ChannelId { get; private set; }

        public bool AreSelectedElementsShown { get; private set; }

        public void Initialize(RtViewerInitParams initParams)
        {
            InitParams = initParams;
            ToolTip = initParams.ChannelName;
        }

        /// <summary>
        /// The viewer's display options are set anew: the overlays' menu entries go back to their defaults.
        /// </summary>
        public void ApplySettings(RtViewerSettings settings)
        {
            Settings = settings;
            _visualisers.ForEach(visualiser => visualiser.ResetMenu());
        }

        public void ShowSelectedElements(bool show)
        {
            AreSelectedElementsShown = show;
        }

        public void GoToChannel(Guid channelId)
        {
            ChannelId = channelId;
            if (VideoInitParams != null)
            {
                VideoInitParams.ChannelId = channelId;
            }

            CurChannel = channelId == Guid.Empty
                ? null
                : VideoViewerInitParamsDependencyInjector.Instance?.Get<Gardalor.RealTimeFrameProviding.IRtChannelsProvider>()?.GetRealTimeCameraChannel(channelId);

            StopPluginVisualisers();
            if (Settings.ShowPlugins && channelId != Guid.Empty)
            {
                StartPluginVisualisers(channelId);
            }
        }

        /// <summary>
        /// Creates the overlays registered for one of the channel's analysts (each with that analyst's
        /// id), hands each this viewer's set and starts it.
        /// </summary>
        private void StartPluginVisualisers(Guid channelId)
        {
            var toolSet = VideoViewerInitParamsDependencyInjector.Instance?.Get<PluginClientToolSet>();
            IChannelDescription channel = toolSet?.ConfigReader?.FindChannel(channelId);
            if (!(toolSet?.PluginHost is PluginHost pluginHost) || channel == null)
            {
                return;
            }

            foreach (KeyValuePair<Type, List<Guid>> registered in pluginHost.RTVisualizers)
            {
                Guid analystId = registered.Value.FirstOrDefault(channel.AttachedAnalysts.Contains);
                if (analystId == Guid.Empty)
                {
                    continue;
                }

                if (!_visualizerParams.TryGetValue(registered.Key, out PluginVisualizerParams visualizeParams))
                {
                    _visualizerParams[registered.Key] = visualizeParams = new PluginVisualizerParams();
                }

                var visualiser = (PluginVisualiser)Activator.CreateInstance(registered.Key, analystId);
                visualiser.Initialize(channelId, toolSet, new VisualizerSet(this, visualizeParams));
                _visualisers.Add(visualiser);
                visualiser.StartVisualization();
            }
        }

        private void StopPluginVisualisers()
        {
            _visualisers.ForEach(visualiser => visualiser.Release());
            _visualisers.Clear();
            _drawingPanel.Clear();
            _controlsContainer.Children.Clear();
            _pluginMenuActions.ForEach(menuAction => ContextMenu.Items.Remove(menuAction));
            _pluginMenuActions.Clear();
        }

        /// <summary>An overlay's entry goes into the viewer's context menu, when the viewer uses one, by its group and order.</summary>
        private void AddPluginMenuAction(MenuAction menuAction)
        {
            if (!Settings.UseContextMenu)
            {
                return;
            }

            ContextMenu = ContextMenu ?? new ContextMenu();
            int index = ContextMenu.Items.OfType<MenuAction>()
                .Count(action => action.Group < menuAction.Group || action.Group == menuAction.Group && action.Order <= menuAction.Order);
            ContextMenu.Items.Insert(index, menuAction);
            _pluginMenuActions.Add(menuAction);
        }

        /// <summary>The settings the viewer shows its channel with (video viewers of every kind).</summary>
        public VideoViewerInitParams VideoInitParams { get; private set; }

        public void Initialize(VideoViewerInitParams initParams)
        {
            VideoInitParams = initParams;
            InitParams = initParams as RtViewerInitParams;
        }

        /// <summary>The running channel the viewer shows, or null.</summary>
        public Gardalor.RealTimeFrameProviding.RealTimeCameraChannel CurChannel { get; private set; }

        public VideoViewerState State { get; private set; } = new VideoViewerState();

        public void ApplyState(VideoViewerState state)
        {
            State = state;
        }

        public VideoFrameViewer VideoFrameViewer { get; } = new VideoFrameViewer();

        /// <summary>Sets the volume of the channel's sound (0 to 100).</summary>
        public void VolumeSliderOnValueChanged(double volume)
        {
            State.Config.ChannelConfig.SoundPlayer.Volume = (int)volume;
        }

        /// <summary>The keys a PTZ camera is steered with while the viewer has the keyboard.</summary>
        public void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        public void OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        public void Dispose()
        {
            GoToChannel(Guid.Empty);
        }

        /// <summary>What the viewer hands one overlay: its options, the drawing layer, the controls panel and the menu.</summary>
        private sealed class VisualizerSet : IPluginVisualizerSet
        {
            private readonly RtViewer _viewer;

            public VisualizerSet(RtViewer viewer, PluginVisualizerParams visualizeParams)
            {
                _viewer = viewer;
                VisualizeParams = visualizeParams;
            }

            public PluginVisualizerParams VisualizeParams { get; }

            public IDrawingPanel DrawingPanel => _viewer._drawingPanel;

            public Panel ControlsContainer => _viewer._controlsContainer;

            public bool ArchiveMode => false;

            public void AddPluginMenuAction(MenuAction menuAction)
            {
                _viewer.AddPluginMenuAction(menuAction);
            }
        }

        /// <summary>The layer over the video that holds the overlays' visuals.</summary>
        private sealed class VisualsLayer : FrameworkElement, IDrawingPanel
        {
            private readonly VisualCollection _visuals;

            public VisualsLayer()
            {
                _visuals = new VisualCollection(this);
            }

            public double PanelWidth => ActualWidth;

            public double PanelHeight => ActualHeight;

            protected override int VisualChildrenCount => _visuals.Count;

            public void AddVisual(Visual visual)
            {
                _visuals.Add(visual);
            }

            public void Clear()
            {
                _visuals.Clear();
            }

            protected override Visual GetVisualChild(int index)
            {
                return _visuals[index];
            }
        }
    }
}
