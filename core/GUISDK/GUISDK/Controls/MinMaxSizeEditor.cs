using System;
using System.Windows.Controls;

namespace GUISDK.Controls
{
    /// <summary>
    /// The smallest and largest object's sizes (a <see cref="MinMaxSizeEditorVm"/> as DataContext) beside
    /// the live video of the channel they are set for.
    /// </summary>
    public class MinMaxSizeEditor : DockPanel
    {
        private readonly PluginRtVideoViewer _video = new PluginRtVideoViewer { MinWidth = 320, MinHeight = 240 };

        public MinMaxSizeEditor()
        {
            var sizes = new MinMaxSizeEditorView();
            SetDock(sizes, Dock.Right);
            Children.Add(sizes);
            Children.Add(_video);
        }

        public void PlayChannel(Guid channelId)
        {
            _video.Play(channelId);
        }
    }
}
