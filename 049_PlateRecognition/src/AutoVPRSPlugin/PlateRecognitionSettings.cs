using AutoVPRSPlugin.Util;
using PlateRecognition.Common;
using PlateRecognition.Settings;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;

namespace AutoVPRSPlugin
{
	/// <summary>
	/// Per-channel recognition, barrier, auto-save and recognizer-tuning settings. Fields marked
	/// OptionalField keep older serialized data readable.
	/// </summary>
	[Serializable()]
	[AlarusSerializable()]
	public class ChannelSettings
	{
		/// <summary>
		/// Sentinel widths for "not set". MinWidthMissed and MaxWidthMissed compare against these
		/// within 0.001, so changing either value changes what counts as missing.
		/// </summary>
		private const double DefaultMinWidth = 0.050002;
		private const double DefaultMaxWidth = 0.49999;

		[System.Runtime.Serialization.OptionalField]
		private int _imageThreshold;

		[System.Runtime.Serialization.OptionalField]
		private string _dbId;

		[Obsolete("Not used with SDK version 2.5.8")]
		private List<CheckedCountries> _userCountries;

		[Obsolete("Not used with SDK version 2.5.8")]
		public List<int> AvailableCountries;

		[System.Runtime.Serialization.OptionalField]
		private List<AutoVPRSCountry> _autoVPRSCountries;

		public List<int> AvailableFeatures;

		/// <summary>
		/// Ability to turn off the recognition of the numbers is removed in 3.6
		/// </summary>
		[Obsolete("Ability to turn off the recognition of the numbers is removed in 3.6")]
		private bool PluginPlateAnaliseEnabled { get; set; }

		/// <summary>
		/// Разрешает использовать удаленный доступ к шлагбаумам
		/// </summary>
		public bool PluginBarrierControlEnabled { get; set; }

		/// <summary>
		/// Разрешает использовать ручной режим работы шлагбаума
		/// </summary>
		public bool PluginBarrierManualControlEnabled { get; set; }

		/// <summary>
		/// Разрешает использовать автоматический режим работы шлагбаума
		/// </summary>
		public bool PluginBarrierAutomaticControlEnabled { get; set; }

		/// <summary>
		/// Разрешает использовать авто закрытие в шлагбаумах
		/// </summary>
		public bool IsBarrierSupportAutoClose { get; set; }

		/// <summary>
		/// Задержка времени закрытия шлагбаума в автоматическом режиме работы шлагбаума
		/// </summary>
		public int PluginBarrierAutomaticCloseTimeDely { get; set; }

		/// <summary>
		/// Учитывать направление номера при генерации события
		/// </summary>
		public bool PluginUseDirection { get; set; }

		/// <summary>
		/// Направление при котором генерируется событие распознанного номера
		/// </summary>
		public VodiMotiondir PluginMotionDirection { get; set; }

		/// <summary>
		/// Использовать детектоп движения при анализе номера
		/// параметр K_DETMOVE
		/// </summary>
		public bool ModuleEnableMotionDetector { get; set; }

		/// <summary>
		/// Параметр автоматической яркости: KEY_ADAPTIVCOLOR = 1, 0
		/// параметр K_ADAPTIVCOLOR
		/// </summary>
		public bool ModuleEnableAutoScale { get; set; }

		/// <summary>
		/// Параметр логирования: KEY_WRITE_LOG=1, 0
		/// </summary>
		public bool ModuleEnableDebugLog { get; set; }

		/// <summary>
		/// Параметр включения быстрого режима анализа (при этом теряем качество распознания):
		/// Учитываются символы только из доступных стран
		/// Детектор нескольких дорожек не включен
		/// Выбираются 2 лучших варианта по вероятности контрастности
		/// KEY_GET_REDUCED_BEST_BINARIZE=1, 0
		/// </summary>
		public bool? ModuleEnableFastMode { get; set; }

		/// <summary>
		/// Параметр для динамики. За какое количество кадров выводить максимально подходящий номер
		/// </summary>
		public uint DynamicOutputFrameCount { get; set; }

		/// <summary>
		/// Параметр для динамики. Интервал времени, спустя который вынужденно обнуляется место хранения лучшего номера. Тем самым дает возможность использовать для дальнейшего сравнения следующий кадр
		/// </summary>
		public long DynamicOutputTimeout { get; set; }

		/// <summary>
		/// Параметр для динамики. Интервал, спустя который автоматом выводится лучший номер
		/// </summary>
		public long DynamicDurationWithoutAccess { get; set; }

		/// <summary>
		/// Параметр для динамики. Интервал обнуления. Если машины переодически проезжают мимо и их не видно, но то же время задаем интервал, по которому происходит обнуления сравнимости, то есть ВИТ запоминает только тот номер, который стационарен в течение задаваемого времени.
		/// </summary>
		public long DynamicComparableTimeMax { get; set; }

		/// <summary>
		/// Параметр для динамики. Выводить результат после того как n-знаков отсортированы. Например, выводим отсорт.строку только если вероятность того, что символы не отсрированы очень мала.
		/// </summary>
		public uint DynamicComparableSymbolsMin { get; set; }

		/// <summary>
		/// Параметр масштабирования по ширине
		/// </summary>
		public double PlateScaleFactorWidth { get; set; }

		/// <summary>
		/// Параметр масштабирования по высоте 
		/// </summary>
		public double PlateScaleFactorHeight { get; set; }

		/// <summary>
		/// Параметр максимального размера автомобильного номера 
		/// </summary>
		public int PlatePixSizeMax { get; set; }

		/// <summary>
		/// Параметр минимального размера автомобильного номера.
		/// </summary>
		public int PlatePixSizeMin { get; set; }

		/// <summary>
		/// Параметр перевода белорусских букв номера из кириллицы в латинские. 
		/// </summary>
		public int ShouldBelarusPlateBeTranslatedFromCyrillic { get; set; }

		/// <summary>
		/// Параметр распознания номеров, развернутых под углом (>=0.5 градусов).
		/// </summary>
		public bool PlateExtraAngleAnalise { get; set; }

		/// <summary>
		/// Максимальное количество возвращаемых вариантов
		/// </summary>
		public uint PlateStarMax { get; set; }

		/// <summary>
		/// Минимально допустимая достоверность (для приемки варианта)
		/// </summary>
		public uint PlateProbabilityMin { get; set; }

		/// <summary>
		/// Максимальный размер машины
		/// </summary>
		public double PlateMaxSize { get; set; }

		/// <summary>
		/// Минимальный размер машины
		/// </summary>
		public double PlateMinSize { get; set; }

		/// <summary>
		/// Rectangles that limit which parts of the frame are analysed. The default constructor
		/// reserves room for 20 of them.
		/// </summary>
		public List<Rect> FrameAnalisedZones { get; set; }

		/// <summary>
		/// Анализировать не только обычную, но и инвертированную часть номера (для ментов и таможенного досмотра) 
		/// [Obsolete] Not used with SDK version 2.5.8
		/// </summary>
		[Obsolete("Not used with SDK version 2.5.8")]
		public bool PlateInverseAnalise { get; set; }

		public List<AutoVPRSCountry> AutoVPRSCountries 
		{
			get
			{
				return _autoVPRSCountries;
			}
			set
			{
				_autoVPRSCountries = value;
			}
		}

		/// <summary>
		/// [Obsolete] Not used with SDK version 2.5.8
		/// </summary>
		[Obsolete("Not used with SDK version 2.5.8")]
		public List<CheckedCountries> UsedCountries 
		{
			get
			{
				return _userCountries;
			}
			set
			{
				_userCountries = value;
			}
		}

		public bool UseConfCountrySettings { get; set; }

		/// <summary>
		/// Число секунда, которых не будет распознаваться одинаковые номера
		/// </summary>
		public double TimeSecNotRecognizeSamePlate { get; set; }

		/// <summary>
		/// Признак необходимости сохранять на диск картинки
		/// </summary>
		public bool PluginUseAutoSave { get; set; }

		/// <summary>
		/// Директория для автосохранения файлов
		/// </summary>
		public string AutoSaveFullPath { get; set; }

		/// <summary>
		/// Максимальное количество файлов, которое может хранить папка для автосохранения файлов
		/// </summary>
		public int AutoSaveMaxFolderSize { get; set; }

		[System.Runtime.Serialization.OptionalField]
		private bool settingsAssigned;

		public bool SettingsAssigned
		{
			get { return settingsAssigned; }
			set { settingsAssigned = value; }
		}

		[System.Runtime.Serialization.OptionalField]
		private bool requiredSettingAssigned;

		public bool RequiredSettingAssigned
		{
			get { return requiredSettingAssigned; }
			set { requiredSettingAssigned = value; }
		}

		[System.Runtime.Serialization.OptionalField]
		private string missedRequiredSettings;

		public string MissedRequiredSettings
		{
			get { return missedRequiredSettings; }
			set { missedRequiredSettings = value; }
		}

		[System.Runtime.Serialization.OptionalField]
		private bool _useDnnDetector;

		[System.Runtime.Serialization.OptionalField]
		private PlateAnalyseMethod _analyseMethod;

		[System.Runtime.Serialization.OptionalField]
		private bool _usePreciseAnalysis;

		[System.Runtime.Serialization.OptionalField]
		private bool _useExtraAngleAnalysis;

		[System.Runtime.Serialization.OptionalField]
		private bool _useExtraRangesAnalysis;

		public bool UseDnnDetector
		{
			get
			{
				return _useDnnDetector;
			}
			set
			{
				_useDnnDetector = value;
			}
		}

		public PlateAnalyseMethod AnalyseMethod
		{
			get
			{
				return _analyseMethod;
			}
			set
			{
				_analyseMethod = value;
			}
		}

		/// <summary>
		/// This is a view over AnalyseMethod. Setting it to false resets any method other than Dnn
		/// to Default.
		/// </summary>
		public bool UseDnnAnalyser 
		{ 
			get => _analyseMethod == PlateAnalyseMethod.Dnn;
			set => _analyseMethod = value ? PlateAnalyseMethod.Dnn : PlateAnalyseMethod.Default;
		}

		public bool UsePreciseAnalysis
		{
			get
			{
				return _usePreciseAnalysis;
			}
			set
			{
				_usePreciseAnalysis = value;
			}
		}

		public bool UseExtraAngleAnalysis
		{
			get
			{
				return _useExtraAngleAnalysis;
			}
			set
			{
				_useExtraAngleAnalysis = value;
			}
		}

		public bool UseExtraRangesAnalysis
		{
			get
			{
				return _useExtraRangesAnalysis;
			}
			set
			{
				_useExtraRangesAnalysis = value;
			}
		}

		public string DbId
		{
			get
			{
				return _dbId;
			}
			set
			{
				_dbId = value;
			}
		}

		public int ImageThreshold
		{
			get => _imageThreshold;
			set => _imageThreshold = value;
		}

		/// <summary>
		/// All three values are set together so that the flags and the message naming the missing
		/// settings stay consistent.
		/// </summary>
		public void SetAssignedSettings(bool settingsAssigned, bool requiredSettingAssigned, string missedRequiredSettings)
		{
			SettingsAssigned = settingsAssigned;
			RequiredSettingAssigned = requiredSettingAssigned;
			MissedRequiredSettings = missedRequiredSettings;
		}

		/// <summary>
		/// Copy constructor. The zone, country and feature lists are copied into new lists when
		/// present; a null list in the source leaves the copy's list null. MissedRequiredSettings,
		/// AnalyseMethod-independent DynamicComparableTimeMax and the obsolete
		/// fields are not copied.
		/// </summary>
		public ChannelSettings(ChannelSettings channelSettings)
		{
			PluginBarrierControlEnabled = channelSettings.PluginBarrierControlEnabled;
			PluginBarrierManualControlEnabled = channelSettings.PluginBarrierManualControlEnabled;
			PluginBarrierAutomaticControlEnabled = channelSettings.PluginBarrierAutomaticControlEnabled;
			IsBarrierSupportAutoClose = channelSettings.IsBarrierSupportAutoClose;
			PluginBarrierAutomaticCloseTimeDely = channelSettings.PluginBarrierAutomaticCloseTimeDely;
			DynamicDurationWithoutAccess = channelSettings.DynamicDurationWithoutAccess;
			DynamicOutputTimeout = channelSettings.DynamicOutputTimeout;
			TimeSecNotRecognizeSamePlate = channelSettings.TimeSecNotRecognizeSamePlate;
			DynamicOutputFrameCount = channelSettings.DynamicOutputFrameCount;

			PluginUseDirection = channelSettings.PluginUseDirection;
			PluginMotionDirection = channelSettings.PluginMotionDirection;

			PluginUseAutoSave = channelSettings.PluginUseAutoSave;
			AutoSaveFullPath = channelSettings.AutoSaveFullPath;
			AutoSaveMaxFolderSize = channelSettings.AutoSaveMaxFolderSize;


			ModuleEnableFastMode = channelSettings.ModuleEnableFastMode;
			ModuleEnableDebugLog = channelSettings.ModuleEnableDebugLog;
			ModuleEnableAutoScale = channelSettings.ModuleEnableAutoScale;
			ModuleEnableMotionDetector = channelSettings.ModuleEnableMotionDetector;

			PlateStarMax = channelSettings.PlateStarMax;
			PlateProbabilityMin = channelSettings.PlateProbabilityMin;
			PlateMinSize = channelSettings.PlateMinSize;
			PlateMaxSize = channelSettings.PlateMaxSize;


			if (channelSettings.FrameAnalisedZones != null)
			{
				FrameAnalisedZones = new List<Rect>(channelSettings.FrameAnalisedZones);
			}

			DynamicComparableSymbolsMin = channelSettings.DynamicComparableSymbolsMin;

			PlateScaleFactorWidth = channelSettings.PlateScaleFactorWidth;
			PlateScaleFactorHeight = channelSettings.PlateScaleFactorHeight;
			PlatePixSizeMax = channelSettings.PlatePixSizeMax;
			PlatePixSizeMin = channelSettings.PlatePixSizeMin;
			if (channelSettings.AutoVPRSCountries != null)
			{
				AutoVPRSCountries = new List<AutoVPRSCountry>(channelSettings.AutoVPRSCountries);
			}
			if (channelSettings.AvailableFeatures != null)
			{
				AvailableFeatures = new List<int>(channelSettings.AvailableFeatures);
			}
			UseConfCountrySettings = channelSettings.UseConfCountrySettings;

			SettingsAssigned = channelSettings.SettingsAssigned;
			RequiredSettingAssigned = channelSettings.RequiredSettingAssigned;

			UseDnnDetector = channelSettings.UseDnnDetector;
			// The backing field is copied directly, so the Dnn/Default mapping of UseDnnAnalyser
			// does not reduce other analyse methods.
			_analyseMethod = channelSettings._analyseMethod;
			UsePreciseAnalysis = channelSettings.UsePreciseAnalysis;
			UseExtraAngleAnalysis = channelSettings.UseExtraAngleAnalysis;
			UseExtraRangesAnalysis = channelSettings.UseExtraRangesAnalysis;
			DbId = channelSettings.DbId;
			ImageThreshold = channelSettings.ImageThreshold;

			ShouldBelarusPlateBeTranslatedFromCyrillic = channelSettings.ShouldBelarusPlateBeTranslatedFromCyrillic;
		}

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		protected ChannelSettings()
		{
			PluginBarrierControlEnabled = false;
			PluginBarrierManualControlEnabled = true;
			PluginBarrierAutomaticControlEnabled = true;
			IsBarrierSupportAutoClose = true;
			PluginBarrierAutomaticCloseTimeDely = 30;

			// The value is in microseconds: 2000000 is 2 seconds.
			DynamicDurationWithoutAccess = 2000000; //2 секунды
			DynamicOutputTimeout = 2000000; //2 секунды
			TimeSecNotRecognizeSamePlate = 0;
			DynamicOutputFrameCount = 6;

			PluginUseDirection = false;
			PluginMotionDirection = VodiMotiondir.VodiK_NORTH_MDIR;	//трейсить номера с направлением на север

			PluginUseAutoSave = false;	//не сохранять картинки на диск автоматически по умолчанию
			AutoSaveMaxFolderSize = 2000;

			ModuleEnableFastMode = null;	//выбирать самый быстрый режим, он будет независимо от режима распознавания (если его дообучать или настраивать, можно достаточно быстро подобрать режим с хорошим качеством для каждого проекта)
			ModuleEnableDebugLog = true;	//разрешить отладочные логи
			ModuleEnableAutoScale = true;	//разрешить автоматическую подстройку контрастности
			ModuleEnableMotionDetector = false; //запретить использовать детектор драга

			PlateStarMax = 1;
			PlateProbabilityMin = 35;

			PlateMinSize = 0;    //0-1 где 0 - размер по умолчанию, сгенерированный SDK, 1 - максимальный размер кадра
			PlateMaxSize = 1;    //0-1 где 0 - размер по умолчанию, сгенерированный SDK, 1 - максимальный размер кадра

			FrameAnalisedZones = new List<Rect>(20);

			DynamicComparableSymbolsMin = 80;

			// The value -1 means "not set". CommonSettingsProcessor overwrites these only with
			// values above zero.
			PlateScaleFactorWidth = -1;
			PlateScaleFactorHeight = -1;
			PlatePixSizeMax = -1;
			PlatePixSizeMin = -1;

			ShouldBelarusPlateBeTranslatedFromCyrillic = 0; // выключен по умолчанию			

			AutoVPRSCountries = new List<AutoVPRSCountry>
			{
				//по умолчанию включена Россия
				new AutoVPRSCountry {DllName="vpwi-ru.dll", AutoTemplates=new List<int>{1, 2},FeatureId = 4002 },
			};
			UseConfCountrySettings = false;

			// The default constructor marks the settings as assigned; GetDefaultSettings clears
			// both flags afterwards.
			SettingsAssigned = true;
			RequiredSettingAssigned = true;

			ImageThreshold = 40;
			UseDnnDetector = false;
			AnalyseMethod = PlateAnalyseMethod.Default;
			DbId = string.Empty;
		}

		/// <summary>
		/// Factory defaults. The sentinel widths used here make MinWidthMissed and MaxWidthMissed
		/// return true until the user sets real values.
		/// </summary>
		public static ChannelSettings GetDefaultSettings()
		{
			return new ChannelSettings()
			{
				ModuleEnableAutoScale = false,
				ModuleEnableMotionDetector = false,
				PlateStarMax = 2,
				PlateProbabilityMin = 25,
				PlateMinSize = DefaultMinWidth,
				PlateMaxSize = DefaultMaxWidth,
				ShouldBelarusPlateBeTranslatedFromCyrillic = 0,
				SettingsAssigned = false,
				RequiredSettingAssigned = false,
				AnalyseMethod = PlateAnalyseMethod.Default,
				DbId = string.Empty,
			};
		}

		/// <summary>
		/// A width counts as missing when it lies outside (0, 1) or within 0.001 of the sentinel.
		/// For example, 0.0505 counts as missing, while 0.052 does not.
		/// </summary>
		public static bool MinWidthMissed(double w)
		{
			return (w <= 0) || (w >= 1) || (Math.Abs((w) - DefaultMinWidth) < 0.001);
		}
		public static bool MaxWidthMissed(double w)
		{
			return (w <= 0) || (w >= 1) || (Math.Abs((w) - DefaultMaxWidth) < 0.001);
		}

		/// <summary>
		/// This normalises deserialized data. PlateStarMax is capped at 10, an ImageThreshold of 0
		/// becomes 40, and null values become empty. Loaded settings are always treated as fully
		/// assigned with nothing missing.
		/// </summary>
		[OnDeserialized]
		void OnDeserializedMethod(StreamingContext context)
		{
			if (AutoVPRSCountries == null)
			{
				AutoVPRSCountries = new List<AutoVPRSCountry>();
			}
			if (PlateStarMax > 10)
			{
				PlateStarMax = 10;
			}
			if (ImageThreshold == 0)
			{
				ImageThreshold = 40;
			}
			settingsAssigned = true;
			requiredSettingAssigned = true;
			missedRequiredSettings = string.Empty;
			if (_dbId == null)
			{
				_dbId = string.Empty;
			}
		}
	}

	/// <summary>
	/// Bundles the general settings and the channel settings with the full list of allowed
	/// countries and the lines of the settings file.
	/// </summary>
	[Serializable()]
	[AlarusSerializable()]
	public class SettingsWithAllowedCountries
	{
		public List<VitCountry> AllAllowedCountries;
		public string[] SettingsFileLines;

		public SettingsWithAllowedCountries()
		{
			GeneralSettings = GeneralSettings.GetDefaultSettings();
			ChannelSettings = ChannelSettings.GetDefaultSettings();
			// Unlike the channel defaults, SettingsAssigned is set to true here, while the other
			// two values are kept.
			ChannelSettings.SetAssignedSettings(true, ChannelSettings.RequiredSettingAssigned, ChannelSettings.MissedRequiredSettings);
		}

		public ChannelSettings ChannelSettings { get; set; }

		public GeneralSettings GeneralSettings { get; set; }
	}

	[Serializable()]
	[AlarusSerializable()]
	public class CheckedCountries
	{
		public int CountryNumber;    //идентификатор страны

		public List<int> AutoTemplates;    //для добавления заранее определенных шаблонов распознавания?
	}
}
