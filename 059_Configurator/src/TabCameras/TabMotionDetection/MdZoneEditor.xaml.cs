/*
 * Code-behind for the motion-zone editor. It reacts to each new MdZoneEditorVm data context by
 * pointing the main real-time viewer and the region selector's embedded viewer at that channel. It
 * then places the selector's rectangle from the view model. Clear, fill and mouse-up actions on
 * the zone editor, and changes of the selected zone, are passed back to the view model. Dispose
 * releases both viewers and unhooks the handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.Controls.ZoneEditor;
using GUISDK.Plugins;

namespace Configurator.TabCameras.TabMotionDetection
{
  internal partial class MdZoneEditor : IDisposable
  {
    private MdZoneEditorVm _viewModel;

    public MdZoneEditor()
    {
      InitializeComponent();
      DataContextChanged += OnDataContextChanged;
    }

    public void Dispose()
    {
      RegionSelector.Dispose();
      RtViewer.Dispose();
      DataContextChanged -= OnDataContextChanged;
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
       // A context that is not an MdZoneEditorVm leaves _viewModel null and sends the viewer to
       // Guid.Empty, so it shows no channel.
       _viewModel = e.NewValue as MdZoneEditorVm;
      if (_viewModel == null)
      {
        RtViewer.GoToChannel(Guid.Empty);
        return;
      }
      RtViewer.Initialize(_viewModel.ViewerInitParams);
      RtViewerSettings rtViewerSettings = new RtViewerSettings
      {
        DisplayMode = ChannelDisplayModes.m1x1
      };
      RtViewer.ApplySettings(rtViewerSettings);
      RtViewer.GoToChannel(_viewModel.ChannelId);

      // The region selector carries its own viewer, which must be initialized with the same
      // parameters before the selector is set up on the channel.
      SetRtViewerParamsForRegionSelector(_viewModel.ViewerInitParams);
      Rect selectedRect = _viewModel.GetInitialRectForSelectRegion();
      RegionSelector.Initialize(_viewModel.ChannelId, 646, 485, selectedRect);
      RegionSelector.SetRect(selectedRect.X, selectedRect.Y, selectedRect.Width, selectedRect.Height);
    }

    private void ClearArea(object sender, RoutedEventArgs e)
    {
      ZoneEditor.ClearAll();
      _viewModel.NotifyZoneChanged();
    }

    private void FillArea(object sender, RoutedEventArgs e)
    {
      ZoneEditor.FillAll();
      _viewModel.NotifyZoneChanged();
    }

    private void OnZelectedZoneChanged(object sender, SelectionChangedEventArgs e)
    {
      // The index comes from the view model, not from the event arguments, so a negative value
      // means no selection and clears the current zone.
      int selectedIndex = _viewModel.SelectedIndex;
      if (selectedIndex < 0)
      {
        _viewModel.SetCurrentZone(null);
        return;
      }
      MotionDetectorZoneVm vm = _viewModel.ZoneList[selectedIndex];
      // Every zone is cleared first so that exactly one item ends up marked as selected.
      foreach (var itemVm in _viewModel.ZoneList)
      {
        itemVm.IsSelected = false;
      }
      vm.IsSelected = true;
      _viewModel.SetCurrentZone(vm.Zone);
      Rect rectNew = _viewModel.GetInitialRectForSelectRegion();
      RegionSelector.SetRect(rectNew.X, rectNew.Y, rectNew.Width, rectNew.Height);
    }

    private void RegionSelectorOnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      // Each relative dimension is capped at 0.5 and rounded to two places. For example, a width
      // of 0.734 becomes 0.5, and a height of 0.3149 becomes 0.31.
      double width = Math.Round(Math.Min(RegionSelector.RelativeRect.Width, 0.5), 2);
      double height = Math.Round(Math.Min(RegionSelector.RelativeRect.Height, 0.5), 2);
      Size size = new Size(width, height);
      _viewModel.OnObjectSizeChanged(size);
    }

    private void ZoneEditorOnMouseUp(object sender, MouseButtonEventArgs e)
    {
      _viewModel.NotifyZoneChanged();
    }

    private void SetRtViewerParamsForRegionSelector(VideoViewerInitParams videoViewerInitParams)
    {
      // Throws GardalorException when the selector's viewer content is not an RtViewer.
      RtViewer realtimeVideo = RegionSelector.RtVideoViewerControl.Content as RtViewer;
      if (realtimeVideo == null)
      {
        throw new GardalorException("Failed to set the Vewor parameters in the component of the minimum size of the wound for detection.");
      }
      realtimeVideo.Initialize(videoViewerInitParams);
    }
  }
}
