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
    }
}
