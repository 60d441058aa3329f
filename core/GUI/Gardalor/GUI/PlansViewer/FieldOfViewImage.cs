using System;
using System.Windows.Controls;

namespace Gardalor.GUI.PlansViewer
{
    /// <summary>The live picture of a camera drawn over its field of view; ProviderId names the provider that fills it.</summary>
    public class FieldOfViewImage : Image
    {
        public Guid ChannelId { get; set; }

        public Guid ProviderId { get; set; }
    }
}
