/*
 * Adds two helpers: one shows a modal setup dialog built from a video core's setup controls, and
 * the other wraps an image in a display controller bound to a video channel.
 */
using Dalledor;
using Dalledor.Imaging;
using Recar2.Core;
using Recar2.Core.UI;
using System.Windows.Forms;

namespace Recar2
{
    public static class VideoCoreExtensions
    {
        public static DialogResult ShowSetupForm(this VideoCore core, IWin32Window owner = null)
        {
            Verify.Argument.IsNotNull(core, nameof(core));
            // The setup form is disposed once ShowDialog returns.
            using (var form = new Dalledor.Setup.SetupForm(core.GetSetupControls(new HelpProvider())))
            {
                return form.ShowDialog(owner);
            }
        }
        public static ImageVideoDisplayController RegisterImage(this IVideoChannel channel, Image image)
        {
            Verify.Argument.IsNotNull(channel, nameof(channel));
            Verify.Argument.IsNotNull(image, nameof(image));

            var controller = new ImageVideoDisplayController(image) { VideoChannel = channel };

            return controller;
        }
    }
}
