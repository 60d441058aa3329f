/*
 * Wraps one plate template (stencil) for display as a selectable item with an image. It raises a
 * change event only for user-driven selection changes; code-driven changes made through
 * SetIsSelected stay silent.
 */
using GUISDK.Helpers;
using PlateRecognition.Common.CountryParsing;
using System;
using System.Windows.Media.Imaging;
using System.IO;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
    internal class AutoTemplate : BaseViewModel
    {
        private readonly Stencil _stencil;
        private bool _needNotifyIsSelectedChanged = true;

        public AutoTemplate(Stencil stencil)
        {
            _stencil = stencil;
        }

        /// <summary>
        /// Each read decodes a new BitmapImage from the stencil's bytes, so repeated binding reads
        /// never share an image instance.
        /// </summary>
        public BitmapSource TemplateImage
        {
            get
            {
                var image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = new MemoryStream(_stencil.ImageBytes);
                image.EndInit();
                return image;
            }
        }

        public string Id => _stencil.Id;

        public bool IsSelected
        {
            get => NotifyPropertyGet(() => IsSelected);
            set
            {
                // Skipping equal values means the change event fires only on a real toggle.
                if (value == IsSelected)
                {
                    return;
                }
                NotifyPropertySet(() => IsSelected, value);
                if (_needNotifyIsSelectedChanged)
                {
                    TemplateCheckedChanged?.Invoke();
                }
            }
        }

        public event Action TemplateCheckedChanged;

        /// <summary>
        /// The flag is cleared only for the duration of this one assignment. That lets a parent set
        /// the selection without its own TemplateCheckedChanged handler running again.
        /// </summary>
        public void SetIsSelected(bool isSelected)
        {
            _needNotifyIsSelectedChanged = false;
            IsSelected = isSelected;
            _needNotifyIsSelectedChanged = true;
        }
    }
}
