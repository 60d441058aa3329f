using System;
using System.Windows.Controls;
using System.Windows.Media;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.GUI
{
    /// <summary>
    /// A plug-in's overlay on a channel's live or archive video, registered with RegisterRTVisualizer:
    /// the viewer creates it with the id of the channel's analyst it was registered for, calls
    /// Initialize (where it adds its visuals to the set's drawing panel) and StartVisualization, and
    /// hands it every event of the channel; Release when the viewer closes.
    /// </summary>
    public abstract class PluginVisualiser
    {
        private IPluginVisualizerSet _visualizerSet;

        protected PluginVisualiser(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }

        protected IPluginClientToolSet PluginClientToolset { get; private set; }

        protected IDrawingPanel DrawPanel => _visualizerSet.DrawingPanel;

        protected Panel ControlsContrainer => _visualizerSet.ControlsContainer;

        /// <summary>
        /// False until Initialize hands the viewer's set (a visualiser's constructor already asks).
        /// </summary>
        protected bool ArchiveMode => _visualizerSet?.ArchiveMode ?? false;

        public virtual void Initialize(Guid channelId, IPluginClientToolSet pluginClientToolSet, IPluginVisualizerSet visualizerSet)
        {
            PluginClientToolset = pluginClientToolSet;
            _visualizerSet = visualizerSet;
        }

        public abstract DrawingVisual GetVisual();

        public abstract void ProcessEvent(Guid channelId, RawEvent channelEvent, bool isAlarm);

        /// <summary>
        /// The viewer calls it once it shows the video.
        /// </summary>
        public void StartVisualization()
        {
            StartPluginVisualization();
        }

        protected virtual void StartPluginVisualization()
        {
        }

        public virtual void Clear()
        {
        }

        public virtual void Release()
        {
        }

        /// <summary>
        /// The viewer calls it when the user resets the display options: the plug-in's menu entries go
        /// back to their defaults.
        /// </summary>
        public void ResetMenu()
        {
            ResetMenuChecks();
        }

        protected virtual void ResetMenuChecks()
        {
        }

        protected void RegisterPluginMenuAction(MenuAction menuAction)
        {
            _visualizerSet.AddPluginMenuAction(menuAction);
        }
    }
}
