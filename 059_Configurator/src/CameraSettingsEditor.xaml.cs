/*
 * Dialog that builds a SubStreamParameters choice for a camera: stream type, video format, and
 * whether resolution, frame rate and compression come from the camera. The constructor takes a map
 * from stream type to format to DeviceParameters flags and fills the resolution list. Setting
 * StreamTypes selects the first entry, which runs cbStreamType_SelectionChanged and then
 * cbStreamFormats_SelectionChanged. Those handlers write the chosen stream and format into the
 * shared subParams object and show or hide the extra-parameter panels from that pair's flags.
 * Result hands back that same subParams instance after Apply closes the dialog with DialogResult
 * true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.IpDevices.Registration;
using Gardalor.IpDevices.Util;
using Gardalor.RealTimeFrameProviding;
using Config = Gardalor.Config;

namespace Configurator
{
  public partial class CameraSettingsEditor
  {
    /// <summary>
    /// Outer key is the stream type and inner key the format; the value is a flag set telling which
    /// extra parameters that pair supports.
    /// </summary>
    private Dictionary<StreamTypes, Dictionary<Config.VideoStreamFormats, DeviceParameters>> paramsMap;
    /// <summary>
    /// Every handler mutates this one instance, and Result returns it, so the caller sees all
    /// choices made in the dialog.
    /// </summary>
    private SubStreamParameters subParams = new SubStreamParameters(Gardalor.StreamTypes.Main);

    public CameraSettingsEditor(
      IEnumerable<Resolution> resolutions,
      Dictionary<StreamTypes, Dictionary<Config.VideoStreamFormats, DeviceParameters>> paramsMap,
      bool paramsMapFormatIndependent)
    {
      InitializeComponent();

      this.paramsMap = paramsMap;

      // With a single stream type there is nothing to choose, so the stream type panel is hidden.
      if (paramsMap.Count == 1)
      { pStreamTypeParam.Visibility = Visibility.Collapsed; }
      else
      { pStreamTypeParam.Visibility = Visibility.Visible; }

      if (paramsMapFormatIndependent)
      { pStreamFormatParam.Visibility = Visibility.Collapsed; }
      else
      { pStreamFormatParam.Visibility = Visibility.Visible; }


      var resolutionValues = new ObservableCollection<string>();
      foreach (var res in resolutions)
      {
        // Each entry reads like "1920 x 1080"; the selection handler passes this text to
        // ToVideoResolution to get the resolution back.
        resolutionValues.Add(String.Format("{0} x {1}", res.Width, res.Height));
      }
      cbResolution.ItemsSource = resolutionValues;

      cbResolution.SelectedIndex = 0;    // NOTE: we need to set default selection index here before event handling (after SelectionChanged event will be raised)
    }
    private void cbResolution_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var selectedResolution = (string)e.AddedItems[0];

      // Keeps subParams in step with the combo box, including the first entry picked by the
      // constructor.
      subParams.VideoResolution = selectedResolution.ToVideoResolution();
    }

    #region Public

    /// <summary>
    /// Setter only: selecting the first entry triggers cbStreamType_SelectionChanged, which fills
    /// the format list for that stream.
    /// </summary>
    public ObservableCollection<string> StreamTypes
    {
      set
      {
        this.cbStreamType.ItemsSource = value;
        this.cbStreamType.SelectedIndex = 0;
      }
    }
    public SubStreamParameters Result
    {
      get
      {
        return subParams;
      }
    }

    #endregion

    #region Event Handling
    private void bApply_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
      Close();
    }
    private void CheckBox_CheckedChanged(object sender, RoutedEventArgs e)
    {
      // Apply is enabled unless all three "use camera setting" boxes are checked, since then no
      // setting in the dialog would apply.
      bApply.IsEnabled =
        (this.cbIsUsingCamResolutionSetting.IsChecked.Value && this.cbIsUsingCamFrameRateSetting.IsChecked.Value && this.cbIsUsingCamCompressionSetting.IsChecked.Value) == false;
    }
    private void bApply_Loaded(object sender, RoutedEventArgs e)
    {
      // Points the window's DataContext at the same object Result returns.
      DataContext = subParams;
    }
    private void cbStreamType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var supportedFormats = new ObservableCollection<Config.VideoStreamFormats>();
      // Index 0 maps to Main and any other index to Sub.
      StreamTypes selectedStream = (cbStreamType.SelectedIndex == 0) ? Gardalor.StreamTypes.Main : Gardalor.StreamTypes.Sub;
      foreach (var format in this.paramsMap[selectedStream].Keys)
      {
        supportedFormats.Add(format);
      }
      // A stream type with no formats disables the format panel, records Undefined and returns
      // without touching the extra-parameter panels.
      if (supportedFormats.Count == 0)
      {
        pStreamFormatParam.IsEnabled = false;
        cbStreamFormats.ItemsSource = null;
        subParams.StreamType = selectedStream;
        subParams.StreamFormat = Config.VideoStreamFormats.Undefined;
        return;
      }

      pStreamFormatParam.IsEnabled = true;
      cbStreamFormats.ItemsSource = supportedFormats;
      subParams.StreamType = selectedStream;

      // Changing the index to 0 raises SelectionChanged on its own; if it is already 0 no event
      // fires, so the handler is called directly to refresh the panels for the new format list.
      if (cbStreamFormats.SelectedIndex != 0)
      {
        cbStreamFormats.SelectedIndex = 0;
      }
      else
      {
        cbStreamFormats_SelectionChanged(null, null);
      }
    }
    private void cbStreamFormats_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      StreamTypes selectedStream = (cbStreamType.SelectedIndex == 0) ? Gardalor.StreamTypes.Main : Gardalor.StreamTypes.Sub;

      if (cbStreamFormats.SelectedIndex == -1) // It means that this is stand-alone call cbStreamFormats_SelectionChanged (because of just filling combobox source list)
      {
        return;
      }
      Config.VideoStreamFormats selectedFormat = (Config.VideoStreamFormats)cbStreamFormats.SelectedValue;
      subParams.StreamFormat = selectedFormat;
      // Zero flags means no extra parameter is supported, so for an Undefined format all three
      // panels below collapse and all three camera settings are forced on.
      DeviceParameters currentParams = (DeviceParameters)0;
      if (selectedFormat != Config.VideoStreamFormats.Undefined)
      {
        currentParams = paramsMap[selectedStream][selectedFormat];
      }
      // Each unsupported parameter is hidden and forced to the camera's own setting. For example,
      // flags holding only IsVideoFrameRateSupported show just the FPS panel and set the
      // resolution and compression "use camera" values to true.
      if ((currentParams & DeviceParameters.IsVideoResolutionSupported) == 0)
      {
        subParams.IsUsingCamResolutionSetting = true;
        pExtraParamResolution.Visibility = Visibility.Collapsed;
      }
      else
      {
        pExtraParamResolution.Visibility = Visibility.Visible;
      }
      if ((currentParams & DeviceParameters.IsVideoFrameRateSupported) == 0)
      {
        subParams.IsUsingCamFrameRateSetting = true;
        pExtraParamFPS.Visibility = Visibility.Collapsed;
      }
      else
      {
        pExtraParamFPS.Visibility = Visibility.Visible;
      }
      if ((currentParams & DeviceParameters.IsVideoCompressionSupported) == 0)
      {
        subParams.IsUsingCamCompressionSetting = true;
        pExtraParamCompression.Visibility = Visibility.Collapsed;
      }
      else
      {
        pExtraParamCompression.Visibility = Visibility.Visible;
      }
    }
    #endregion
  }
}
