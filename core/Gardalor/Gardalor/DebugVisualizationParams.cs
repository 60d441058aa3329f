namespace Gardalor
{
    /// <summary>The debug switches of the program's screens.</summary>
    public class DebugVisualizationParams
    {
        /// <summary>The stream settings offer the "use the alternative decoder" box (hidden normally).</summary>
        public bool IsUseAlternativeDecoderEditable { get; set; }

        /// <summary>The server shell shows no icon in the notification area.</summary>
        public bool DisableIconTray { get; set; }
    }
}
