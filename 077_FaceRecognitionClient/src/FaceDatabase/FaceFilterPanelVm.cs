using System;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using FaceRecognition.Client.Common;
using FaceRecognition.Common;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace FaceRecognition.Client.FaceDatabase
{
    /// <summary>The photo the database is searched by and its face's index (the server finds the face on a photo the user loads).</summary>
    internal class FaceFilterPanelVm : BaseViewModel
    {
        private readonly FaceDatabaseClientCache _cache;

        public FaceFilterPanelVm(FaceDatabaseClientCache cache)
        {
            _cache = cache;
            LoadPhotoCommand = new RelayCommand(o => LoadPhotoAsync());
            ClearPhotoCommand = new RelayCommand(o => ClearPhoto());
        }

        public ICommand LoadPhotoCommand { get; }

        public ICommand ClearPhotoCommand { get; }

        public BitmapFrame FacePhoto
        {
            get => NotifyPropertyGet(() => FacePhoto);
            private set => NotifyPropertySet(() => FacePhoto, value);
        }

        public byte[] SearchIndex { get; private set; }

        public bool IsFacePhotoLoaded => SearchIndex != null;

        public void SetFacePhoto(BitmapFrame photo, byte[] index)
        {
            FacePhoto = photo;
            SearchIndex = index;
            OnPropertyChanged(nameof(IsFacePhotoLoaded));
        }

        public void ClearPhoto()
        {
            SetFacePhoto(null, null);
        }

        private async void LoadPhotoAsync()
        {
            try
            {
                BitmapFrame photo = BitmapImageUtils.TryGetPhotoFromFile(true);
                if (photo == null)
                {
                    return;
                }

                FaceData face = (await _cache.GetFaceDataAsync(new FacePattern { Photo = ImageCompressed24BitExtension.GetCompressedImage(photo) })).FaceData;
                SetFacePhoto(photo, face?.Index);
            }
            catch (Exception e)
            {
                LogManager.LogException(e, "Failed to find the face of the search photo");
            }
        }
    }
}
