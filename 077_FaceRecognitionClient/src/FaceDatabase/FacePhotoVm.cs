using System.Windows.Media.Imaging;
using FaceRecognition.Client.Common;
using FaceRecognition.Common;
using GUISDK.Helpers;

namespace FaceRecognition.Client.FaceDatabase
{
    /// <summary>One photo of a record: the stored pattern (picture, face place, index) and the picture to show.</summary>
    internal class FacePhotoVm : BaseViewModel
    {
        public FacePhotoVm(FacePattern facePattern, FacePhotoState photoState)
        {
            FacePattern = facePattern;
            FaceSelectorVm = new FaceSelectorVm
            {
                PhotoState = photoState,
                FaceData = new FaceData
                {
                    FaceLeft = facePattern.FaceLeft, FaceTop = facePattern.FaceTop, FaceWidth = facePattern.FaceWidth,
                    FaceHeight = facePattern.FaceHeight, Index = facePattern.BinaryIndex?.Bytes
                }
            };
        }

        public FacePattern FacePattern { get; }

        public FaceSelectorVm FaceSelectorVm { get; }

        public FacePhotoState PhotoState => FaceSelectorVm.PhotoState;

        /// <summary>The picture, decoded when first shown.</summary>
        public BitmapFrame Photo => FacePattern.Photo?.GetDecompressedImage();

        /// <summary>Whether a face was found on the photo (it then has an index to recognize by).</summary>
        public bool IsRecognizable => FacePattern.BinaryIndex != null;
    }
}
