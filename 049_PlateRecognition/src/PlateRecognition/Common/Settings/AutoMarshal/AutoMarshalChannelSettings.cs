/*
 * Holds a table of country ids that have a neural-net plate model, and the serializable
 * per-channel recognition settings. AutoMarshalChannelSettings adds to the base ChannelSettings
 * plate-size limits, decision thresholds with Lower/Upper bounds, direction suppression flags and
 * per-country plate templates. Instances come from GetDefaultSettings or from the copy
 * constructor, which duplicates another instance and copies its lists and country dictionary so
 * the two don't share containers. After deserialization the optional fields keep type defaults
 * when absent, and a too-low PlateProbabilityMin is raised.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using AutoVPRSPlugin;

namespace PlateRecognition.Common.Settings.AutoMarshal
{
  /// <summary>
  /// Static lookup from country id to model name; eight of the ids share the LPR_CIS model.
  /// </summary>
  public static class NeuralNetSupportedCountries
  {
    private static readonly Dictionary< string , string > CountryLprModels
      = new Dictionary< string , string >
      {
        { "hk" , "LPR_HONKONG" },
        { "ru" , "LPR_RU" },
        { "kz" , "LPR_KZ" },
        { "mar" , "LPR_MAROCCO" },
        { "az" , "LPR_CIS" },
        { "am" , "LPR_CIS" },
        { "by" , "LPR_CIS" },
        { "kg" , "LPR_CIS" },
        { "md" , "LPR_CIS" },
        { "tj" , "LPR_CIS" },
        { "tm" , "LPR_CIS" },
        { "uz" , "LPR_CIS" },
        { "th" , "LPR_TH" },
      };

    /// <summary>
    /// A new set on each access, so callers can change it without touching the table.
    /// </summary>
    public static HashSet< string > SupportedCountriesId => new HashSet< string >( CountryLprModels.Keys );

    public static bool IsCountrySupported( string id )
    {
      return IsCountrySupported( id , out string _ );
    }

    /// <summary>
    /// Lookup uses the dictionary's default case-sensitive comparer: "by" gives true with
    /// "LPR_CIS", while "BY" gives false with an empty model name. A null id makes ContainsKey
    /// throw ArgumentNullException.
    /// </summary>
    public static bool IsCountrySupported( string id , out string modelName )
    {
      if ( CountryLprModels.ContainsKey( id ) )
      {
        modelName = CountryLprModels[ id ];
        return true;
      }

      modelName = string.Empty;
      return false;
    }
  }

  /// <summary>
  /// Channel recognition settings on top of ChannelSettings, serializable as one object.
  /// </summary>
  [Serializable]
  [AlarusSerializable]
  public class AutoMarshalChannelSettings : ChannelSettings
  {
    private Rect _recognitionArea;
    private double _minPlateWidth;
    private double _minPlateHeight;
    private double _maxPlateWidth;
    private double _maxPlateHeight;
    private bool _isMotionDetectorEnabled;
    private bool _isSupressIdenticalDecisionOfLastPlate;
    private bool _isSupressIdenticalDecisionOfFirstPlate;
    private int _supressIdenticalDecisionTimeS;
    private int _minDecisionFrames;
    private int _unrecognizedSymbolsMaxCount;
    private bool _isEntranceDecisionSupressed;
    private bool _isExitDecisionSupressed;
    private bool _isUndefinedDirectionDecisionSupressed;
    /// <summary>
    /// These Lower/Upper fields bound MinDecisionFrames, UnrecognizedSymbolsMaxCount,
    /// SupressIdenticalDecisionTimeS and MinUnrecogDecisionFrames, e.g. MinDecisionFrames defaults
    /// to 3 within 1..100; no setter in this class checks a value against its bounds.
    /// </summary>
    private int _minDecisionFramesLower;
    private int _minDecisionFramesUpper;
    private int _unrecognizedSymbolsMaxCountLower;
    private int _unrecognizedSymbolsMaxCountUpper;
    private int _supressIdenticalDecisionTimeSLower;
    private int _supressIdenticalDecisionTimeSUpper;
    private bool _makeUnrecogDecisionByMotion;
    private int _minUnrecogDecisionFrames;
    private int _minUnrecogDecisionFramesLower;    
    private int _minUnrecogDecisionFramesUpper;

    /// <summary>
    /// OptionalField lets data saved without these fields still load, leaving a null dictionary and
    /// false flags, since OnDeserialized fills in none of them.
    /// </summary>
    [OptionalField]
    private Dictionary< string , List< string > > _checkedCountries;

    [OptionalField]
    private bool _useNnDetector;

    [OptionalField]
    private bool _useNnRecognizer;

    public Rect RecognitionArea
    {
      get => this._recognitionArea;
      set => this._recognitionArea = value;
    }

    /// <summary>
    /// Clamped to the current maximum: with MaxPlateWidth 0.18, setting 0.25 stores 0.18. On fresh
    /// zero fields any positive value would be clipped to 0, so set both ends through MinPlateSize
    /// and MaxPlateSize in that case.
    /// </summary>
    public double MinPlateWidth
    {
      get => this._minPlateWidth;
      set => this._minPlateWidth = ( value > MaxPlateWidth ) ? MaxPlateWidth : value;
    }

    public double MinPlateHeight
    {
      get => this._minPlateHeight;
      // Same clamp as the width, against MaxPlateHeight.
      set => this._minPlateHeight = ( value > MaxPlateHeight ) ? MaxPlateHeight : value;
    }

    public double MaxPlateWidth
    {
      get => this._maxPlateWidth;
      // Clamped up to the current minimum: with MinPlateWidth 0.09, setting 0.05 stores 0.09.
      set => this._maxPlateWidth = ( value < MinPlateWidth ) ? MinPlateWidth : value;
    }

    public double MaxPlateHeight
    {
      get => this._maxPlateHeight;
      set => this._maxPlateHeight = ( value < MinPlateHeight ) ? MinPlateHeight : value;
    }

    /// <summary>
    /// Writes both fields directly with no clamping, so it can put the minimum above the current
    /// maximum; GetDefaultSettings and the copy constructor set sizes this way, so values pass
    /// unchanged.
    /// </summary>
    public Size MinPlateSize
    {
      get => new Size( this._minPlateWidth , this._minPlateHeight );
      set
      {
        this._minPlateWidth = value.Width;
        this._minPlateHeight = value.Height;
      }
    }

    /// <summary>
    /// Also unclamped, like MinPlateSize.
    /// </summary>
    public Size MaxPlateSize
    {
      get => new Size( this._maxPlateWidth , this._maxPlateHeight );
      set
      {
        this._maxPlateWidth = value.Width;
        this._maxPlateHeight = value.Height;
      }
    }

    public bool IsMotionDetectorEnabled
    {
      get => this._isMotionDetectorEnabled;
      set => this._isMotionDetectorEnabled = value;
    }

    public bool IsSupressIdenticalDecisionOfLastPlate
    {
      get => this._isSupressIdenticalDecisionOfLastPlate;
      set => this._isSupressIdenticalDecisionOfLastPlate = value;
    }

    public bool IsSupressIdenticalDecisionOfFirstPlate
    {
      get => this._isSupressIdenticalDecisionOfFirstPlate;
      set => this._isSupressIdenticalDecisionOfFirstPlate = value;
    }

    public int SupressIdenticalDecisionTimeS
    {
      get => this._supressIdenticalDecisionTimeS;
      set => this._supressIdenticalDecisionTimeS = value;
    }

    public int MinDecisionFrames
    {
      get => this._minDecisionFrames;
      set => this._minDecisionFrames = value;
    }

    public int UnrecognizedSymbolsMaxCount
    {
      get => this._unrecognizedSymbolsMaxCount;
      set => this._unrecognizedSymbolsMaxCount = value;
    }

    public bool IsEntranceDecisionSupressed
    {
      get => this._isEntranceDecisionSupressed;
      set => this._isEntranceDecisionSupressed = value;
    }

    public bool IsExitDecisionSupressed
    {
      get => this._isExitDecisionSupressed;
      set => this._isExitDecisionSupressed = value;
    }

    public bool IsUndefinedDirectionDecisionSupressed
    {
      get => this._isUndefinedDirectionDecisionSupressed;
      set => this._isUndefinedDirectionDecisionSupressed = value;
    }

    public int MinDecisionFramesLower
    {
      get => this._minDecisionFramesLower;
      set => this._minDecisionFramesLower = value;
    }

    public int MinDecisionFramesUpper
    {
      get => this._minDecisionFramesUpper;
      set => this._minDecisionFramesUpper = value;
    }

    public int UnrecognizedSymbolsMaxCountLower
    {
      get => this._unrecognizedSymbolsMaxCountLower;
      set => this._unrecognizedSymbolsMaxCountLower = value;
    }

    public int UnrecognizedSymbolsMaxCountUpper
    {
      get => this._unrecognizedSymbolsMaxCountUpper;
      set => this._unrecognizedSymbolsMaxCountUpper = value;
    }

    public int SupressIdenticalDecisionTimeSLower
    {
      get => this._supressIdenticalDecisionTimeSLower;
      set => this._supressIdenticalDecisionTimeSLower = value;
    }

    public int SupressIdenticalDecisionTimeSUpper
    {
      get => this._supressIdenticalDecisionTimeSUpper;
      set => this._supressIdenticalDecisionTimeSUpper = value;
    }

    public bool MakeUnrecogDecisionByMotion
    {
      get => this._makeUnrecogDecisionByMotion;
      set => this._makeUnrecogDecisionByMotion = value;
    }

    public int MinUnrecogDecisionFrames
    {
      get => this._minUnrecogDecisionFrames;
      set => this._minUnrecogDecisionFrames = value;
    }

    public int MinUnrecogDecisionFramesLower
    {
      get => this._minUnrecogDecisionFramesLower;
      set => this._minUnrecogDecisionFramesLower = value;
    }

    public int MinUnrecogDecisionFramesUpper
    {
      get => this._minUnrecogDecisionFramesUpper;
      set => this._minUnrecogDecisionFramesUpper = value;
    }

    /// <summary>
    /// Returned and stored by reference; only the copy constructor duplicates the dictionary.
    /// </summary>
    public Dictionary< string , List< string > > CheckedCountries
    {
      get => this._checkedCountries;
      set => this._checkedCountries = value;
    }

    public bool UseNnDetector
    {
      get => _useNnDetector;
      set => _useNnDetector = value;
    }

    public bool UseNnRecognizer
    {
      get => _useNnRecognizer;
      set => _useNnRecognizer = value;
    }

    /// <summary>
    /// Copies this class's settings and the base settings listed below from another instance; a
    /// null argument throws on the first read. A null list or dictionary in the source leaves this
    /// instance's value as the base constructor set it.
    /// </summary>
    public AutoMarshalChannelSettings( AutoMarshalChannelSettings channelSettings )
    {
      this.RecognitionArea = channelSettings.RecognitionArea;
      // The unclamped Size setters carry the source's sizes over unchanged, whatever the order of
      // the two lines.
      this.MinPlateSize = channelSettings.MinPlateSize;
      this.MaxPlateSize = channelSettings.MaxPlateSize;
      this.IsMotionDetectorEnabled = channelSettings.IsMotionDetectorEnabled;
      this.MinDecisionFrames = channelSettings.MinDecisionFrames;
      this.UnrecognizedSymbolsMaxCount = channelSettings.UnrecognizedSymbolsMaxCount;
      this.SupressIdenticalDecisionTimeS = channelSettings.SupressIdenticalDecisionTimeS;
      this.IsSupressIdenticalDecisionOfFirstPlate = channelSettings.IsSupressIdenticalDecisionOfFirstPlate;
      this.IsSupressIdenticalDecisionOfLastPlate = channelSettings.IsSupressIdenticalDecisionOfLastPlate;
      this.IsEntranceDecisionSupressed = channelSettings.IsEntranceDecisionSupressed;
      this.IsExitDecisionSupressed = channelSettings.IsExitDecisionSupressed;
      this.IsUndefinedDirectionDecisionSupressed = channelSettings.IsUndefinedDirectionDecisionSupressed;

      this.MinDecisionFramesLower = channelSettings.MinDecisionFramesLower;
      this.MinDecisionFramesUpper = channelSettings.MinDecisionFramesUpper;
      this.UnrecognizedSymbolsMaxCountLower = channelSettings.UnrecognizedSymbolsMaxCountLower;
      this.UnrecognizedSymbolsMaxCountUpper = channelSettings.UnrecognizedSymbolsMaxCountUpper;
      this.SupressIdenticalDecisionTimeSLower = channelSettings.SupressIdenticalDecisionTimeSLower;
      this.SupressIdenticalDecisionTimeSUpper = channelSettings.SupressIdenticalDecisionTimeSUpper;
      this.MakeUnrecogDecisionByMotion = channelSettings.MakeUnrecogDecisionByMotion;
      this.MinUnrecogDecisionFrames = channelSettings.MinUnrecogDecisionFrames;
      this.MinUnrecogDecisionFramesLower= channelSettings.MinUnrecogDecisionFramesLower;
      this.MinUnrecogDecisionFramesUpper= channelSettings.MinUnrecogDecisionFramesUpper;
      
      this.PluginBarrierControlEnabled = channelSettings.PluginBarrierControlEnabled;
      this.PluginBarrierManualControlEnabled = channelSettings.PluginBarrierManualControlEnabled;
      this.PluginBarrierAutomaticControlEnabled = channelSettings.PluginBarrierAutomaticControlEnabled;
      this.IsBarrierSupportAutoClose = channelSettings.IsBarrierSupportAutoClose;
      this.PluginBarrierAutomaticCloseTimeDely = channelSettings.PluginBarrierAutomaticCloseTimeDely;
      this.DynamicDurationWithoutAccess = channelSettings.DynamicDurationWithoutAccess;
      this.DynamicOutputTimeout = channelSettings.DynamicOutputTimeout;
      this.TimeSecNotRecognizeSamePlate = channelSettings.TimeSecNotRecognizeSamePlate;
      this.DynamicOutputFrameCount = channelSettings.DynamicOutputFrameCount;
      this.PluginUseDirection = channelSettings.PluginUseDirection;
      this.PluginMotionDirection = channelSettings.PluginMotionDirection;
      this.PluginUseAutoSave = channelSettings.PluginUseAutoSave;
      this.AutoSaveFullPath = channelSettings.AutoSaveFullPath;
      this.AutoSaveMaxFolderSize = channelSettings.AutoSaveMaxFolderSize;
      this.ModuleEnableFastMode = channelSettings.ModuleEnableFastMode;
      this.ModuleEnableDebugLog = channelSettings.ModuleEnableDebugLog;
      this.PlateExtraAngleAnalise = channelSettings.PlateExtraAngleAnalise;
      this.ModuleEnableAutoScale = channelSettings.ModuleEnableAutoScale;
      this.ModuleEnableMotionDetector = channelSettings.ModuleEnableMotionDetector;
      this.PlateStarMax = channelSettings.PlateStarMax;
      this.PlateProbabilityMin = channelSettings.PlateProbabilityMin;
      this.PlateMinSize = channelSettings.PlateMinSize;
      this.PlateMaxSize = channelSettings.PlateMaxSize;
      // Copied into a new list, so adding or removing items on one instance doesn't affect the
      // other; the List copy holds the same element references for reference types.
      if ( channelSettings.FrameAnalisedZones != null )
        this.FrameAnalisedZones = new List< Rect >( channelSettings.FrameAnalisedZones );
      this.DynamicComparableSymbolsMin = channelSettings.DynamicComparableSymbolsMin;
      this.PlateScaleFactorWidth = channelSettings.PlateScaleFactorWidth;
      this.PlateScaleFactorHeight = channelSettings.PlateScaleFactorHeight;
      this.PlatePixSizeMax = channelSettings.PlatePixSizeMax;
      this.PlatePixSizeMin = channelSettings.PlatePixSizeMin;
      // AutoVPRSCountries and AvailableFeatures follow the same null check and list copy as
      // FrameAnalisedZones.
      if ( channelSettings.AutoVPRSCountries != null )
        this.AutoVPRSCountries = new List< AutoVPRSCountry >( channelSettings.AutoVPRSCountries );
      if ( channelSettings.AvailableFeatures != null )
        this.AvailableFeatures = new List< int >( channelSettings.AvailableFeatures );
      this.UseConfCountrySettings = channelSettings.UseConfCountrySettings;

      // Copied into a new dictionary with new lists, so a change through one is not seen by the
      // other.
      if ( channelSettings.CheckedCountries != null )
      {
        // Keeps the source's key comparer, so key matching behaves the same in the copy.
        this.CheckedCountries = new Dictionary< string , List< string > >( channelSettings.CheckedCountries.Comparer );
        foreach ( var pair in channelSettings.CheckedCountries )
          this.CheckedCountries[ pair.Key ] = pair.Value != null ? new List< string >( pair.Value ) : null;
      }

      this.DbId = channelSettings.DbId;
      this.UseNnDetector = channelSettings.UseNnDetector;
      this.UseNnRecognizer = channelSettings.UseNnRecognizer;
    }

    /// <summary>
    /// Private and parameterless, so outside code can't build an instance with all-zero sizes and
    /// thresholds.
    /// </summary>
    private AutoMarshalChannelSettings()
    {}

    /// <summary>
    /// Builds a fresh instance with fixed defaults; fields not named keep the base constructor's
    /// values. Plate sizes go through MinPlateSize and MaxPlateSize, so the clamps can't cut 0.09
    /// down to the still-zero maximum, and the private fields are set directly from inside the
    /// class.
    /// </summary>
    public static AutoMarshalChannelSettings GetDefaultSettings()
    {
      var defaultSettings
        = new AutoMarshalChannelSettings
        {
            _recognitionArea = new Rect( new Size( 1 , 1 ) )
          ,
          MinPlateSize = new Size( 0.09d , 0.02d )
          ,
          MaxPlateSize = new Size( 0.18d , 0.04d )
          ,
          _isMotionDetectorEnabled = false
          ,
          _minDecisionFrames = 3
          ,
          _unrecognizedSymbolsMaxCount = 2
          ,
          _supressIdenticalDecisionTimeS = 30
          ,
          _isSupressIdenticalDecisionOfFirstPlate = false
          ,
          _isSupressIdenticalDecisionOfLastPlate = true
          ,
          _isEntranceDecisionSupressed = false
          ,
          _isExitDecisionSupressed = false
          ,
          _isUndefinedDirectionDecisionSupressed = false
          ,
          _minDecisionFramesLower = 1
          ,
          _minDecisionFramesUpper = 100
          ,
          _unrecognizedSymbolsMaxCountLower = 0
          ,
          _unrecognizedSymbolsMaxCountUpper = 10
          ,
          _supressIdenticalDecisionTimeSLower = 0
          ,
          _supressIdenticalDecisionTimeSUpper = 300
          ,
          _makeUnrecogDecisionByMotion = false
          ,
          _minUnrecogDecisionFrames = 14
          ,
          MinUnrecogDecisionFramesLower = 1
          ,
          MinUnrecogDecisionFramesUpper = 100
          ,
          _checkedCountries = DefaultPlateTemplates
          , PlateProbabilityMin = 50
        };
      return defaultSettings;
    }

    [OnDeserialized]
    private void OnDeserialized( StreamingContext context )
    {
      // Runs after this object is deserialized; a stored PlateProbabilityMin of 30 becomes 40,
      // while 55 stays.
      if ( PlateProbabilityMin < 40 )
        PlateProbabilityMin = 40;
    }

    /// <summary>
    /// Built anew on each access, so each default instance gets its own dictionary and lists; the
    /// defaults hold three templates under the "ru" key.
    /// </summary>
    private static Dictionary< string , List< string > > DefaultPlateTemplates =>
      new Dictionary< string , List< string > >
      {
        {
            "ru" , new List< string >
            {
                "RU_N01_a000aa00",
                "RU_N02_a000aa100",
                "RU_N03_a000aa700",
            }
        },
      };
  }
}
