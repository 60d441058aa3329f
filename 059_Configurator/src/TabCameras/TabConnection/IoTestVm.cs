/*
 * Holds what an I/O test dialog needs: camera feature settings, a real-time channel provider and
 * the basic camera settings view model, all fixed at construction.
 */
using Gardalor.RealTimeFrameProviding;
using GUISDK.GuiEngine;
using Brirarel;

namespace Configurator.TabCameras.TabConnection
{
  [View(typeof(IoTest))]
  class IoTestVm : ViewModelWithOkCancelOptions
  {
    /// <summary>
    /// The header goes to the base class; the three dependencies are stored unchecked, so null
    /// arguments stay null.
    /// </summary>
    public IoTestVm(string header, global::CameraFeaturesSettings cameraFeaturesSettings, IRtChannelsProvider rtChannelsProvider, BasicCameraSettingsVm basicCameraSettingsVm) :base (header, "")
    {
      RtChannelsProvider = rtChannelsProvider;
      BasicCameraSettingsVm = basicCameraSettingsVm;
      CameraFeaturesSettings = cameraFeaturesSettings;

    }

    public IRtChannelsProvider RtChannelsProvider
    {
      get;
    }

    public BasicCameraSettingsVm BasicCameraSettingsVm
    {
      get;
    }

    public global::CameraFeaturesSettings CameraFeaturesSettings
    {
      get;
    }
  }
}
