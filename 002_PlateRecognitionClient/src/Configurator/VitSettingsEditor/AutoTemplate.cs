/*
 * Holds one numbered template with its image and a selection flag for binding. Setting IsSelected
 * to a new value raises TemplateCheckedChanged, and assigning the current value does nothing.
 * SetIsSelected changes the flag without raising that event, which suits bulk updates made by
 * code.
 */
using System;
using System.Windows.Media.Imaging;
using GUISDK.Helpers;

namespace PlateRecognition.Client.Configurator.VitSettingsEditor
{
    class AutoTemplate : BaseViewModel
    {
        private bool _needNotifyIsSelectedChanged = true;

        public event Action TemplateCheckedChanged;

        public int TemplateNumber { get; set; }

        public BitmapSource TemplateImage { get; set; }

        public bool IsSelected
        {
            get { return NotifyPropertyGet(() => IsSelected); }
            set
            {
                if (value == IsSelected)
                    return;

                NotifyPropertySet(() => IsSelected, value);

                if (_needNotifyIsSelectedChanged)
                {
                    TemplateCheckedChanged?.Invoke();
                }
            }
        }

        public void SetIsSelected(bool isSelected)
        {
            _needNotifyIsSelectedChanged = false;
            IsSelected = isSelected;
            _needNotifyIsSelectedChanged = true;
        }
    }
}
