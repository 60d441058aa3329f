/*
 * Holds the setup for an image-only core, with a channel count limited to the range 0..16 that
 * defaults to 16. When it is copied into kernel parameters it asks for image channels only, so
 * both video channel counts are set to zero.
 */
using Dalledor;
using Recar2.Core;
using Recar2.Internals;

namespace Recar2
{
    public sealed class ImageCoreInitializationParameters : BaseCoreInitializationParameters
    {
        private int _imageProcessChannelCount;

        public int ImageProcessChannelCount
        {
            get => _imageProcessChannelCount;
            set
            {
                Verify.Argument.IsInRange(0, value, 16, nameof(value));
                _imageProcessChannelCount = value;
            }
        }

        public ImageCoreInitializationParameters()
        {
            _imageProcessChannelCount = 16;
        }
        internal override void SaveTo(KernelInitializationParameters parameters)
        {
            parameters.ImageProcessChannelCount = ImageProcessChannelCount;
            parameters.VideoProcessChannelCount = 0;
            parameters.VideoOnlyViewChannelCount = 0;
            // The base values are written last, after the channel counts are set here.
            base.SaveTo(parameters);
        }
    }
}
