using FaceRecognition.Common;
using GUISDK.Helpers;

namespace FaceRecognition.Client.FaceDatabase
{
    /// <summary>The face found on a photo (its place and index, from the server) and the user's verdict on the photo.</summary>
    internal class FaceSelectorVm : BaseViewModel
    {
        public FaceData FaceData
        {
            get => NotifyPropertyGet(() => FaceData);
            set => NotifyPropertySet(() => FaceData, value);
        }

        public FacePhotoState PhotoState
        {
            get => NotifyPropertyGet(() => PhotoState);
            set => NotifyPropertySet(() => PhotoState, value);
        }
    }
}
