/*
 * A dialog that collects a camera stream configuration into one SubStreamParameters object,
 * exposed as Result. The constructor fills the resolution list and hides the stream-type panel
 * when the map has a single entry, and the format panel when formats do not matter. Choosing a
 * stream type refills the format list from the parameters map and forces a format selection.
 * Choosing a format reads that format's DeviceParameters flags and hides the extra-setting panels
 * the device lacks. Apply is disabled while all three use-camera-setting boxes are checked, and
 * closes the dialog with DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Gardalor.Config;
using Gardalor.IpDevices.Registration;
using Gardalor.RealTimeFrameProviding;
using Gardalor;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// Интерфейс настройки видео-потока с камеры.
    /// </summary>
    public partial class CameraSettingsEditor
    {
        /// <summary>
        /// For each stream type, the formats it offers and the flags telling which extra settings
        /// each format supports; both selection handlers index it directly by the selected stream
        /// type and format.
        /// </summary>
        private readonly Dictionary<StreamTypes, Dictionary<VideoStreamFormats, DeviceParameters>> _paramsMap;
        /// <summary>
        /// The single result object that every handler writes into; it starts as a Main stream.
        /// </summary>
        private readonly SubStreamParameters _subParams = new SubStreamParameters(Gardalor.StreamTypes.Main);

        public CameraSettingsEditor(
            IEnumerable<Resolution> resolutions,
            Dictionary<StreamTypes, Dictionary<VideoStreamFormats, DeviceParameters>> paramsMap,
            bool paramsMapFormatIndependent)
        {
            InitializeComponent();
            this._paramsMap = paramsMap;

            PStreamTypeParam.Visibility = paramsMap.Count == 1 ? Visibility.Collapsed : Visibility.Visible;
            PStreamFormatParam.Visibility = paramsMapFormatIndependent ? Visibility.Collapsed : Visibility.Visible;

            var collection = new ObservableCollection<string>();
            foreach (Resolution resolution in resolutions)
            {
                collection.Add(string.Format("{0} x {1}", resolution.Width, resolution.Height));
            }

            CbResolution.ItemsSource = collection;
            // Selecting index 0 makes the first resolution the initial choice.
            CbResolution.SelectedIndex = 0;

            // Subscribing after InitializeComponent means check states set there do not reach the
            // handler, so Apply's state is first recomputed on a later Checked or Unchecked event.
            CheckBoxSubscriptionsForCheckedChanged();
        }

        private void cbResolution_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Only the first added item is read; its text has the "W x H" form built in the
            // constructor.
            string itemsText = (string) e.AddedItems[0];
            _subParams.VideoResolution = itemsText.ToVideoResolution();
        }

        /// <summary>
        /// Item order must follow the StreamTypes values, because the selection handlers cast the
        /// selected index to StreamTypes, e.g. index 1 becomes (StreamTypes)1.
        /// </summary>
        public ObservableCollection<string> StreamTypes
        {
            set
            {
                CbStreamType.ItemsSource = value;
                CbStreamType.SelectedIndex = 0;
            }
        }

        public SubStreamParameters Result
        {
            get { return _subParams; }
        }

        private void bApply_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            Close();
        }

        void CheckBox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable; if any box is indeterminate, Apply keeps its previous state.
            if (CbIsUsingCamResolutionSetting.IsChecked != null)
            {
                if (CbIsUsingCamFrameRateSetting.IsChecked != null)
                {
                    if (CbIsUsingCamCompressionSetting.IsChecked != null)
                    {
                        // Apply is disabled only when all three are checked; with compression
                        // unchecked and the others checked it stays enabled.
                        BApply.IsEnabled = !(CbIsUsingCamResolutionSetting.IsChecked.Value
                                            && CbIsUsingCamFrameRateSetting.IsChecked.Value
                                            && CbIsUsingCamCompressionSetting.IsChecked.Value);
                    }
                }
            }
        }

        void CheckBoxSubscriptionsForCheckedChanged()
        {
            CbIsUsingCamResolutionSetting.Unchecked += CheckBox_CheckedChanged;
            CbIsUsingCamResolutionSetting.Checked += CheckBox_CheckedChanged;

            CbIsUsingCamFrameRateSetting.Unchecked += CheckBox_CheckedChanged;
            CbIsUsingCamFrameRateSetting.Checked += CheckBox_CheckedChanged;

            CbIsUsingCamCompressionSetting.Unchecked += CheckBox_CheckedChanged;
            CbIsUsingCamCompressionSetting.Checked += CheckBox_CheckedChanged;
        }

        private void bApply_Loaded(object sender, RoutedEventArgs e)
        {
            DataContext = _subParams;
        }

        private void cbStreamType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var formatsToShow = new ObservableCollection<VideoStreamFormats>();

            var streamType = (StreamTypes) CbStreamType.SelectedIndex;
            // With an empty map the format list is left untouched.
            if (_paramsMap.Count <= 0) { return; }

            // Dictionary's indexer throws KeyNotFoundException if the selected stream type is not
            // a key.
            Dictionary<VideoStreamFormats, DeviceParameters>.KeyCollection formats = _paramsMap[streamType].Keys;

            foreach (VideoStreamFormats format in formats)
            {
                formatsToShow.Add(format);
            }

            // No formats: the format panel is disabled and the result records the stream type with
            // an Undefined format.
            if (formatsToShow.Count == 0)
            {
                PStreamFormatParam.IsEnabled = false;
                CbStreamFormats.ItemsSource = null;
                _subParams.StreamType = streamType;
                _subParams.StreamFormat = VideoStreamFormats.Undefined;
            }
            else
            {
                PStreamFormatParam.IsEnabled = true;
                CbStreamFormats.ItemsSource = formatsToShow;
                _subParams.StreamType = streamType;

                // Changing SelectedIndex to 0 raises SelectionChanged, which runs the format
                // handler; if it is already 0 no event fires, so the handler is called directly to
                // refresh the panels for the new stream type.
                if (CbStreamFormats.SelectedIndex != 0)
                {
                    CbStreamFormats.SelectedIndex = 0;
                }
                else
                {
                    cbStreamFormats_SelectionChanged(null, null);
                }
            }
        }

        private void cbStreamFormats_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var streamType = (StreamTypes) CbStreamType.SelectedIndex;
            // -1 means nothing is selected, such as when the list was cleared.
            if (CbStreamFormats.SelectedIndex == -1) { return; }
            var format = (VideoStreamFormats) CbStreamFormats.SelectedValue;

            _subParams.StreamFormat = format;

            // A format whose value is 0 keeps all flags clear without consulting the map, so all
            // three panels are hidden and all three settings come from the camera.
            DeviceParameters parameters = 0;
            if (format != 0)
            {
                parameters = _paramsMap[streamType][format];
            }

            // A missing flag forces the camera's own setting and hides its panel; when the flag is
            // present the panel is shown and the current choice is left unchanged.
            if ((parameters & DeviceParameters.HasResolution) == 0)
            {
                _subParams.IsUsingCamResolutionSetting = true;
                PExtraParamResolution.Visibility = Visibility.Collapsed;
            }
            else
            {
                PExtraParamResolution.Visibility = Visibility.Visible;
            }

            if ((parameters & DeviceParameters.HasFrameRate) == 0)
            {
                _subParams.IsUsingCamFrameRateSetting = true;
                PExtraParamFps.Visibility = Visibility.Collapsed;
            }
            else
            {
                PExtraParamFps.Visibility = Visibility.Visible;
            }

            if ((parameters & DeviceParameters.HasCompression) == 0)
            {
                _subParams.IsUsingCamCompressionSetting = true;
                PExtraParamCompression.Visibility = Visibility.Collapsed;
            }
            else
            {
                PExtraParamCompression.Visibility = Visibility.Visible;
            }
        }
    }
}
