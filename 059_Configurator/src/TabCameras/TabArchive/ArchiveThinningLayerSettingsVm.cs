/*
 * Holds one archive thinning layer's settings as three nullable values, which are whether the
 * layer is on, its maximum depth in days and its required frame rate. Every setter ignores a value
 * equal to the current one. Otherwise it stores the value through the base view model's
 * notification and then raises SettingsChanged, so subscribers hear only of real changes.
 */
using System;
using System.Linq.Expressions;
using Gardalor.Config;
using GUISDK.Helpers;

namespace Configurator.TabCameras.TabArchive
{
  public class ArchiveThinningLayerSettingsVm : BaseViewModel, IArchiveLayerThinningSettings
  {
    /// <summary>
    /// All three values start as null, which leaves the layer's state and limits unset until a
    /// caller assigns them.
    /// </summary>
    public ArchiveThinningLayerSettingsVm()
    {
      LayerEnabled = null;
      NullableMaxDeepnessInDays = null;
      NullableRequiredFps = null;
    }

    public event Action SettingsChanged;

    public bool? LayerEnabled
    {
      get => NotifyPropertyGet(() => LayerEnabled);

      set
      {
        // Nullable equality treats two nulls as equal, so setting null again on a null value
        // raises neither a notification nor SettingsChanged.
        if (LayerEnabled == value)
        {
          return;
        }
        NotifyPropertySet(() => LayerEnabled, value);
        SettingsChanged?.Invoke();
      }
    }

    public double? NullableMaxDeepnessInDays
    {
      get => NotifyPropertyGet(() => NullableMaxDeepnessInDays);

      set
      {
        if (NullableMaxDeepnessInDays == value)
        {
          return;
        }
        NotifyPropertySet(() => NullableMaxDeepnessInDays, value);
        SettingsChanged?.Invoke();
      }
    }

    public double? NullableRequiredFps
    {
      get => NotifyPropertyGet(() => NullableRequiredFps);

      set
      {
        if (NullableRequiredFps == value)
        {
          return;
        }
        NotifyPropertySet(() => NullableRequiredFps, value);
        SettingsChanged?.Invoke();
      }
    }
  }
}
