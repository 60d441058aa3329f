/*
 * Serializable bundles describing a server core. CommonCoreParameters holds module info, road
 * mode, module state and, for each Country, its stencils keyed by string; ServerCoreSettings
 * groups those parameters with default channel settings and settings file lines. Both store
 * references as passed, so later changes to the given objects or array show through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoVPRSPlugin;
using PlateRecognition.Common.CountryParsing;

namespace PlateRecognition.Common.Settings.AutoMarshal
{
  [Serializable]
  [AlarusSerializable]
  public class CommonCoreParameters
  {
    private ModuleState _moduleState;
    private readonly string _moduleInfo;
    private readonly bool? _isRoadMode;
    /// <summary>
    /// Keys are Country objects, which don't override equality, so two Country instances with the
    /// same Id are separate keys.
    /// </summary>
    private Dictionary< Country, Dictionary< string , Stencil > > _availableCountries;

    public string ModuleInfo => _moduleInfo;
    public bool? IsRoadMode => _isRoadMode;

    public Dictionary< Country , Dictionary< string , Stencil > > AvailableCountries
    {
      get => _availableCountries;
      set => _availableCountries = value;
    }

    /// <summary>
    /// A new list of country ids on each call; if AvailableCountries was set to null, reading this
    /// throws.
    /// </summary>
    public List< string > AvailiableCountriesIds =>
      new List< string >( _availableCountries.Keys.Select( country => country.Id ) );

    public ModuleState ModuleState
    {
      get => _moduleState;
      set => _moduleState = value;
    }

    public CommonCoreParameters( string moduleInfo , bool? isRoadMode ,
      ModuleState moduleState)
    {
      _moduleInfo = moduleInfo;
      _isRoadMode = isRoadMode;
      _moduleState = moduleState;
      // Starts empty so AvailiableCountriesIds works before any country is added.
      AvailableCountries =
        new Dictionary< Country , Dictionary< string , Stencil > >();
    }
  }

  [Serializable]
  [AlarusSerializable ]
  public class ServerCoreSettings
  {
    private readonly CommonCoreParameters _coreParameters;
    private readonly AutoMarshalChannelSettings _channelDefaultSettings;
    private readonly string[] _settingsFileLines;

    public CommonCoreParameters CoreParameters => _coreParameters;
    public AutoMarshalChannelSettings ChannelDefaultSettings => _channelDefaultSettings;
    public string[] SettingsFileLines => _settingsFileLines;

    public ServerCoreSettings( CommonCoreParameters coreParameters,
      AutoMarshalChannelSettings channelDefaultSettings,
      string[] settingsFileLines)
    {
      _coreParameters = coreParameters;
      _channelDefaultSettings = channelDefaultSettings;
      _settingsFileLines = settingsFileLines;
    }
  }
}
