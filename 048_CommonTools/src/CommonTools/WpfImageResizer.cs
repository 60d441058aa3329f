using Gardalor;

namespace CommonTools
{
    /// <summary>Scales the images of plug-in windows with WPF.</summary>
    public class WpfImageResizer : IImageResizer
    {
    }
}
