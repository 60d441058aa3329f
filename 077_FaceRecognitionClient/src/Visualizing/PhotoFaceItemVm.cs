using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using FaceRecognition.Client.Common;
using Gardalor;
using GUISDK.Helpers;

namespace FaceRecognition.Client.Visualizing
{
    /// <summary>
    /// The face photo of an event: cut from the archive frame of the event's time (the event's face
    /// rectangle), or the no-archive picture when the archive has no frame then.
    /// </summary>
    internal class PhotoFaceItemVm : BaseViewModel
    {
        private readonly FaceDatabaseClientCache _cache;
        private readonly Guid _channelId;
        private readonly DateTime _timeUtc;
        private readonly UInt32CropRect _faceRect;
        private readonly double _imageHeight;
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

        public PhotoFaceItemVm(FaceDatabaseClientCache cache, Guid channelId, DateTime timeUtc, UInt32CropRect faceRect, double imageHeight)
        {
            _cache = cache;
            _channelId = channelId;
            _timeUtc = timeUtc;
            _faceRect = faceRect;
            _imageHeight = imageHeight;
        }

        /// <summary>The record of the face in the database (Guid.Empty: unknown face).</summary>
        public Guid DatabaseFaceId { get; set; }

        public bool IsFaceImageLoaded
        {
            get => NotifyPropertyGet(() => IsFaceImageLoaded);
            set => NotifyPropertySet(() => IsFaceImageLoaded, value);
        }

        /// <summary>The photo as cut (24-bit), and whether it came from the archive.</summary>
        public ImageDataWithOrigin FaceImageData { get; private set; }

        public BitmapSource FaceImage
        {
            get => NotifyPropertyGet(() => FaceImage);
            private set => NotifyPropertySet(() => FaceImage, value);
        }

        public async Task DownloadFaceImageAsync()
        {
            if (_cache == null)
            {
                return;
            }

            try
            {
                FaceImageData = await _cache.FindCroppedPhotoAsync(_channelId, _timeUtc, _faceRect, false, _imageHeight, _cancellation.Token);
                ImageData image = FaceImageData.Image;
                Invoking.InvokeIfRequired(() =>
                {
                    FaceImage = BitmapSource.Create(image.Width, image.Height, 96, 96, PixelFormats.Bgr24, null, image.Data, image.Stride);
                    IsFaceImageLoaded = true;
                });
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                LogManager.LogException(e, "Failed to get the face photo of " + _timeUtc);
            }
        }

        public void CancelDownload()
        {
            _cancellation.Cancel();
        }
    }
}
