using System;
using System.Windows.Controls;

namespace Gardalor.GUI.PlansViewer
{
    /// <summary>The shape of a camera's field of view as a plan shows it without editing.</summary>
    public class CameraFieldOfViewControl : UserControl
    {
        public Guid ChannelId { get; set; }
    }
}
