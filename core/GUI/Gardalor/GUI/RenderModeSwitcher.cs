using System.Windows.Interop;
using System.Windows.Media;

namespace Gardalor.GUI
{
    /// <summary>
    /// A program starts with software rendering; once the machine shows a video card, WPF may render
    /// with it.
    /// </summary>
    public class RenderModeSwitcher
    {
        private readonly IVideoCardsInfoProvider _videoCardsInfoProvider;

        public RenderModeSwitcher(IVideoCardsInfoProvider videoCardsInfoProvider)
        {
            _videoCardsInfoProvider = videoCardsInfoProvider;
        }

        public void ChangeRenderModeIfNeeded()
        {
            if (_videoCardsInfoProvider.GetVideoCardNames().Count > 0)
            {
                RenderOptions.ProcessRenderMode = RenderMode.Default;
            }
        }
    }
}
