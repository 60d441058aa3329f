/*
 * Holds the setup for a video core: a processing channel count and a view-only channel count, each
 * limited to 0..16 with a default of 16, plus a flag for looking up video source providers that
 * defaults to true. When copied into kernel parameters it sets the image channel count to zero,
 * and the base class then adds its own values.
 */
using Dalledor;
using Recar2.Core;
using Recar2.Internals;

namespace Recar2
{
    public sealed class VideoCoreInitializationParameters : BaseCoreInitializationParameters
    {
        private int _videoProcessChannelCount;
        private int _videoOnlyViewChannelCount;

        public int VideoProcessChannelCount
        {
            get => _videoProcessChannelCount;
            set
            {
                // A value out of range throws before the field is assigned, so the current count
                // stays unchanged.
                Verify.Argument.IsInRange(0, value, 16, nameof(value));
                _videoProcessChannelCount = value;
            }
        }

        public int VideoOnlyViewChannelCount
        {
            get => _videoOnlyViewChannelCount;
            set
            {
                Verify.Argument.IsInRange(0, value, 16, nameof(value));
                _videoOnlyViewChannelCount = value;
            }
        }

        public bool LookupVideoSources { get; set; }

        public VideoCoreInitializationParameters()
        {
            _videoProcessChannelCount = 16;
            _videoOnlyViewChannelCount = 16;
            LookupVideoSources = true;
        }
        internal override void SaveTo(KernelInitializationParameters parameters)
        {
            parameters.ImageProcessChannelCount = 0;
            parameters.VideoProcessChannelCount = VideoProcessChannelCount;
            parameters.VideoOnlyViewChannelCount = VideoOnlyViewChannelCount;
            base.SaveTo(parameters);
        }
    }
}
