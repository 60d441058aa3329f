namespace Gardalor.GUI
{
    /// <summary>The font of a viewer's title.</summary>
    public class CaptionParameters
    {
        public double CaptionFontSize { get; set; }
    }
}
