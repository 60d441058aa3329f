using System;
using System.Windows.Media;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using InteractiveSearch.Common.Events.StatusEvents;

namespace Gardalor.ResultDrawing
{
    /// <summary>
    /// The interactive search's overlay on a channel's video: the warnings of the search's status events
    /// (module not installed, engine not initialized, graphics card not working) in a NotificationPanel.
    /// </summary>
    internal sealed class ResultVisualizer : PluginVisualiser
    {
        private readonly StatusWarningViewModel _warnings = new StatusWarningViewModel();
        private readonly DrawingVisual _visual = new DrawingVisual();
        private NotificationPanel _panel;

        public ResultVisualizer(Guid id)
            : base(id)
        {
        }

        public override void Initialize(Guid channelId, IPluginClientToolSet pluginClientToolSet, IPluginVisualizerSet visualizerSet)
        {
            base.Initialize(channelId, pluginClientToolSet, visualizerSet);
            _panel = new NotificationPanel { DataContext = _warnings };
            ControlsContrainer.Children.Add(_panel);
        }

        public override DrawingVisual GetVisual()
        {
            return _visual;
        }

        public override void ProcessEvent(Guid channelId, RawEvent channelEvent, bool isAlarm)
        {
            if (channelEvent is StatusEvent statusEvent)
            {
                _warnings.HandleStatusEvent(statusEvent);
            }
        }

        public override void Release()
        {
            if (_panel != null)
            {
                ControlsContrainer.Children.Remove(_panel);
            }
        }
    }
}
