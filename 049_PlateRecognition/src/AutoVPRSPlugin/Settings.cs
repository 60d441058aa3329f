/*
 * Holds the plugin's settings object and a helper for picking a country code. A new Settings
 * starts from the default general and channel settings. Changes to IsEnabled are reported to bound
 * views through PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using static PlateRecognition.Common.PlateRecognitionCommon;

namespace AutoVPRSPlugin
{
  public static class VitCountryExtension
  {
    public static int GetIsoCode(this VitCountry vitCountry)
    {
      // A CountryHeadNumber of -1 means there is no head number, so CountryNumber is used instead.
      // For example, head -1 and number 5 give 5, while head 7 and number 5 give 7.
      return vitCountry.CountryHeadNumber != -1 ? vitCountry.CountryHeadNumber : vitCountry.CountryNumber;
    }
  }

  public enum InterceptModes
  {
    None,
    OnlyIntercept,
    All,
    NotSet,
  }

  [Serializable]
  public class Settings : INotifyPropertyChanged
  {
    [NonSerialized]
    bool _isEnabled;

    public ChannelSettings ChannelSettings { get; set; }

    public GeneralSettings GeneralSettings { get; set; }

    public bool IsEnabled
    {
      get => _isEnabled;
      set
      {
        _isEnabled = value;
        OnPropertyChanged();
      }
    }

    public Settings()
    {
      GeneralSettings = GeneralSettings.GetDefaultSettings();
      ChannelSettings = ChannelSettings.GetDefaultSettings();
      // This runs after both defaults are assigned because it reads properties of the
      // ChannelSettings instance created just above.
      ChannelSettings.SetAssignedSettings(true, ChannelSettings.RequiredSettingAssigned,
          ChannelSettings.MissedRequiredSettings);
    }

    /// <summary>
    /// The field target keeps subscribed handlers out of any serialized object graph.
    /// </summary>
    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
