using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.GUI.PlansViewer.Providers
{
    /// <summary>
    /// Fills a camera's field-of-view images with the camera's live frames, decoded by the registered
    /// decoded video provider, until disposed.
    /// </summary>
    public class RtFieldOfViewPictureProvider : IDisposable
    {
        /// <summary>The id field-of-view images that show live frames carry.</summary>
        public static readonly Guid PictureProviderId = typeof(RtFieldOfViewPictureProvider).GUID;

        private readonly IFrameDecodingAsyncDistributor _distributor;

        public RtFieldOfViewPictureProvider(RealTimeCameraChannel channel, IDecodedVideoProvider decodedVideoProvider, IPlanImagesController imagesController)
        {
            _distributor = decodedVideoProvider.CreateDistributor(channel, ChannelStreamTypes.Alternative);
            Guid channelId = channel.ChannelId;
            _distributor.AddDecodedHandler((width, height, offset, stride, pixels, bpp) =>
            {
                PixelFormat format = bpp == 32 ? PixelFormats.Bgra32 : PixelFormats.Bgr24;
                var frame = BitmapSource.Create(width, height, 96, 96, format, null, pixels, stride);
                frame.Freeze();
                GUIcommon.BeginInvokeIfRequired(() => imagesController.SetPicture(channelId, PictureProviderId, frame));
            });
        }

        public void Dispose()
        {
            _distributor.Dispose();
        }
    }
}
