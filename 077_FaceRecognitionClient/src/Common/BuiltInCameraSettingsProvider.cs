/*
 * Reads a channel's built-in camera analyst settings from its JSON text and reports whether the
 * temperature-receiving analyst is switched on. GetCameraBuiltInAnalystsSettingsHolder turns the
 * JSON into a holder, and on every path it returns the holder's settings array is non-null. Errors
 * are logged, and the caller gets the empty holder. IsThermalCameraAnalystEnabled builds on that
 * method.
 */
using Gardalor.CameraAnalytics;
using Gardalor;
using Gardalor.CameraAnalytics.Settings;
using LogManager;
using System;
using System.Linq;

namespace FaceRecognition.Client.Common
{
  class BuiltInCameraSettingsProvider
  {
    /// <summary>
    /// Shared by all calls and used only when the channel has non-empty settings JSON. If it is
    /// unassigned, the call throws inside the try and the empty holder is returned after logging.
    /// </summary>
    public static IJsonConverter JsonConverter { get; set; }
    public static CameraBuiltInAnalystSettingsHolder GetCameraBuiltInAnalystsSettingsHolder(IChannelDescription secChannel)
    {
      // Starts as an empty holder so the empty-JSON return and the catch both have a usable
      // default. If the deserializer throws or secChannel is null, this original instance is what
      // the catch returns.
      CameraBuiltInAnalystSettingsHolder cameraBuiltInAnalystSettingsHolder = new CameraBuiltInAnalystSettingsHolder
      {
        CameraBuiltInAnalystsSettings = Array.Empty<BaseCameraBuiltInAnalystSettings>()
      };
      try
      {
        if (string.IsNullOrEmpty(secChannel.CameraBuiltInAnalystSettingsJson))
        {
          return cameraBuiltInAnalystSettingsHolder;
        }
        // If deserialization yields null, the next line throws. The catch then returns an empty
        // holder.
        cameraBuiltInAnalystSettingsHolder = JsonConverter.DeserializeObj<CameraBuiltInAnalystSettingsHolder>(secChannel.CameraBuiltInAnalystSettingsJson);
        if (cameraBuiltInAnalystSettingsHolder.CameraBuiltInAnalystsSettings == null)
        {
          cameraBuiltInAnalystSettingsHolder.CameraBuiltInAnalystsSettings = Array.Empty<BaseCameraBuiltInAnalystSettings>();
        }
        return cameraBuiltInAnalystSettingsHolder;
      }
      catch (Exception ex)
      {
        LogMgr.LogException(ex, "Camera built in analyst settings deserialization error.");
        // The variable is null here only when deserialization returned null. In that case the
        // null-coalescing operator supplies a fresh empty holder.
        return cameraBuiltInAnalystSettingsHolder ?? new CameraBuiltInAnalystSettingsHolder
        {
          CameraBuiltInAnalystsSettings = Array.Empty<BaseCameraBuiltInAnalystSettings>()
        };
      }
    }

    public static bool IsThermalCameraAnalystEnabled(IChannelDescription secChannel)
    {
      CameraBuiltInAnalystSettingsHolder cameraBuiltInAnalystsSettingsHolder = GetCameraBuiltInAnalystsSettingsHolder(secChannel);
      if (cameraBuiltInAnalystsSettingsHolder.CameraBuiltInAnalystsSettings == null)
      {
        return false;
      }
      // Matches by Id against the temperature-receiving analyst. A missing entry, or one whose
      // IsAnalystEnabled is false, yields false.
      BaseCameraBuiltInAnalystSettings baseCameraBuiltInAnalystSettings = cameraBuiltInAnalystsSettingsHolder.CameraBuiltInAnalystsSettings.FirstOrDefault((BaseCameraBuiltInAnalystSettings info) => info.Id == CameraAnalystsConstants.TemperatureReceivingAnalystGuid);
      return baseCameraBuiltInAnalystSettings != null && baseCameraBuiltInAnalystSettings.IsAnalystEnabled;
    }
  }
}
