namespace Gardalor.GUI
{
    /// <summary>The options of a live video viewer.</summary>
    public class RtViewerSettings
    {
        public bool ZoomEnabled { get; set; }

        public bool ShowPlugins { get; set; }

        public bool ShowSpecialOptionButton { get; set; }

        public bool HoverSelectionIsEnabled { get; set; }

        public bool UseContextMenu { get; set; }
    

        /// <summary>How many channels the viewer shows at once.</summary>
        public ChannelDisplayModes DisplayMode { get; set; }

        /// <summary>Motion rectangles are drawn whatever the viewer's own setting.</summary>
        public bool IsForceDrawMotionRects { get; set; }
    }
}
