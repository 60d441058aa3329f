using System.Drawing;

namespace Recar2.Core.UI
{
    /// <summary>How the kernel's video windows draw their overlays.</summary>
    public sealed class KernelUIConfiguration
    {
        public Font OverlayFont { get; set; } = new Font(FontFamily.GenericSansSerif, 10f);

        public Color OverlayColor { get; set; } = Color.Yellow;
    }
}
