using System;
using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>An archive video viewer of one channel.</summary>
    public class ArchiveViewer : ContentControl
    {
        public Guid ChannelId { get; set; }
    }
}
