/*
 * Defines the stored queue counter settings: a list of detection zones, each with its own
 * thresholds and options for the standing object detector, plus global thresholds, person size,
 * perspective and method choices. Both classes are serializable. Fields added later are marked
 * OptionalField, and the OnDeserialized handlers fill in defaults when older data leaves them at
 * zero or empty. QueueCounterSettingsBinder maps stored type names onto these classes. The copy
 * constructor builds a fresh settings object from an existing object or from null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Gardalor;
using Gardalor.Analysis;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace QueueCounter.Common
{
    /// <summary> Перечислимый тип методов детекции объектов </summary>
    [Serializable]
    public enum QcMethod : int 
    {
        /// <summary> Метод для закрепленной камеры </summary>
        OldMethod = 0,
        /// <summary> Метод для подвижной камеры </summary>
        BricksBackground = 1
    }
	
	/// <summary>
	/// Параметры зоны отслеживания
	/// </summary>
	[Serializable]
	public class DetectZoneDef 
	{
		private string name;
	
		private Rect zone;
	
		/// <summary>
		/// OptionalField lets data saved before this field existed still load; the field then stays
		/// 0, and OnDeserializedMethod replaces it.
		/// </summary>
		[OptionalField]
		private int cntMed;
		
		[OptionalField]
		private int cntMax;
		
		#region Параметры детектора неподвижных объектов
		
		[OptionalField]
		private bool standingPeopleMode;
		
		[OptionalField]
		private int standingPeopleAlgorithm;
		
		/// <summary>
		/// A formatter does not run this initializer when it deserializes an object, which is why
		/// OnDeserializedMethod repeats the 5 second and 0.5 defaults.
		/// </summary>
		[OptionalField]
		private TimeSpan standingPeopleTime = TimeSpan.FromSeconds(5d);
		
		[OptionalField]
		private double standingPeopleSensitivity = 0.5;
		
		#endregion
		
		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public DetectZoneDef() 
		{
			name = "";
			// Rect.Empty has negative infinite width and height, so it differs from new Rect(),
			// which is all zeros.
			zone = Rect.Empty;
		}

		/// <summary> Название зоны </summary>
		/// <value> Name </value>
		public string Name 
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary> Прямоугольник зоны </summary>
		/// <value> Zone </value>
		public Rect Zone 
		{
			get { return zone; }
			set { zone = value; }
		}

		/// <summary> Количество объектов в очереди для перехода в \"среднюю\" зону </summary>
		/// <value> CntMed </value>
		public int CntMed 
		{
			get { return cntMed; }
			set { cntMed = value; }
		}

		/// <summary> Количество объектов в очереди для перехода в \"тревожную\" зону </summary>
		/// <value> CntMax </value>
		public int CntMax 
		{
			get { return cntMax; }
			set { cntMax = value; }
		}

		#region Параметры детектора неподвижных объектов
			
		/// <summary> Используется детектор неподвижных объектов, а не подсчёт очереди </summary>
		public bool StandingPeopleMode 
		{
			get { return standingPeopleMode; }
			set { standingPeopleMode = value; }
		}
		
		/// <summary> Алгоритм детектирования неподвижных объектов </summary>
		public int StandingPeopleAlgorithm
		{
			get { return standingPeopleAlgorithm; }
			set { standingPeopleAlgorithm = value; }
		}

		/// <summary> Время после которого появляется событие "неподвижный объект (людей)" </summary>
		public TimeSpan StandingPeopleTime 
		{
			get { return standingPeopleTime; }
			set { standingPeopleTime = value; }
		}
		
		/// <summary> Чувствительность детектора неподвижных объектов </summary>
		public double StandingPeopleSensitivity
		{
			get { return standingPeopleSensitivity; }
			set { standingPeopleSensitivity = value; }
		}
		
		#endregion
		
		/// <summary>
		/// Repairs only the fields that belong to the zone's mode. In standing mode a zero time
		/// becomes 5 s and a zero sensitivity becomes 0.5. Otherwise zero thresholds become 50 and
		/// 100. For example, a counting zone loaded with CntMed 0 and CntMax 20 ends with 50 and
		/// 20. A zero that was set on purpose looks the same as missing data and is replaced too.
		/// </summary>
		[OnDeserialized]
		internal void OnDeserializedMethod(StreamingContext context)
		{
			// Если данных нет, инициализируем значениями по умолчанию для совместимости со старыми настройками.
			if (StandingPeopleMode)
			{
				if (StandingPeopleTime.TotalSeconds == 0d)
					StandingPeopleTime = TimeSpan.FromSeconds(5d);

				if (StandingPeopleSensitivity == 0d)
					StandingPeopleSensitivity = 0.5;
			}
			else
			{
				if (CntMed == 0)
					CntMed = 50;

				if (CntMax == 0)
					CntMax = 100;
			}
		}
		
		/// <summary> Зона детектирования по умолчанию </summary>		
		public static DetectZoneDef DefaultZone()
		{
			// The zone spans 0.05 to 0.95 on both axes, and its name is the localized prefix
			// followed by " 0".
			return new DetectZoneDef
			{
				Zone = new Rect(0.05, 0.05, 0.9, 0.9),
				Name = Localization.Strings.Plugins.CrowdCounter.DefaultZoneName + " " + 0,
				CntMax = 10,
				CntMed = 5,
				
				StandingPeopleMode = false,
				StandingPeopleAlgorithm = 1,
				StandingPeopleTime = TimeSpan.FromSeconds(5d),
				StandingPeopleSensitivity = 0.5
			};
		}
	}
	
	
	/// <summary> Параметры подсчета очередей </summary>
	[Serializable]
	public class QueueCounterSettings : INotifyPropertyChanged 
	{		
		/// <summary> Параметры перспективы </summary>
		[OptionalField]
		public PerspectiveSettings PerspectiveSettings;

		/// <summary> Тревожное количество объектов в очереди </summary>
		public int CntMaxTotal;

		/// <summary> Среднее количество объектов в очереди </summary>
		public int CntMedTotal;

		/// <summary> Размеры человека в кадре </summary>
		[OptionalField]
		public Rect HumanRect;
		
		/// <summary>
		/// NonSerialized keeps the subscribers out of the serialized graph, so saving the settings
		/// does not try to serialize the listeners.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		[OptionalField]
		private QcMethod _qcMethod;

		/// <summary> Метод детекции объектов  </summary>
		public QcMethod QueueCountingMethod
		{
			get { return _qcMethod; }
			set
			{
				// Raises PropertyChanged on every assignment, even when the value does not change.
				_qcMethod = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("QueueCountingMethod"));
			}
		}

		/// <summary>
		/// If this is false after loading, the data was saved before the flag existed, and
		/// OnDeserializedMethod then resets the sensitivity to Medium.
		/// </summary>
		[OptionalField]
		private bool _usingNewSettings;

		[OptionalField]
		private BackgroundSensitivity _bkgSensitivity;

		/// <summary> Чувствительность к смещениям объектов
		///           (используется при удалении статических объектов) </summary>
		public BackgroundSensitivity BkgSensitivity
		{
			get { return _bkgSensitivity; }
			set
			{
				_bkgSensitivity = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("BkgSensitivity"));
			}
		}

		/// <summary> Зоны отслеживания </summary>
		public List<DetectZoneDef> DetectionAreas = DefaultDetectionArea();

		/// <summary> Конструктор класса </summary>
		public QueueCounterSettings()
		{
			// The field initializer has already put one default zone into DetectionAreas before
			// this body runs.
			_qcMethod = QcMethod.BricksBackground;
			_bkgSensitivity = BackgroundSensitivity.Medium;
			_usingNewSettings = true;
		}

		/// <summary> Конструктор класса. Для копирования настроек </summary>
		/// <param name="oldSettings"> Настойки, которые необходимо скопировать </param>
		public QueueCounterSettings(QueueCounterSettings oldSettings)
		{
			// A null source falls back to DefaultSettings, so copying null gives the default
			// configuration.
			var old = oldSettings ?? DefaultSettings();

			PerspectiveSettings = old.PerspectiveSettings;
			// The copied list is shallow. Both objects share the same DetectZoneDef instances, so
			// editing a zone affects both, while adding or removing zones affects only one list.
			if (old.DetectionAreas == null || old.DetectionAreas.Count == 0)
				DetectionAreas = DefaultDetectionArea();
			else
				DetectionAreas = new List<DetectZoneDef>(old.DetectionAreas);
			CntMaxTotal = old.CntMaxTotal;
			CntMedTotal = old.CntMedTotal;
			HumanRect = old.HumanRect;
			_usingNewSettings = true;
			// Uses the property setters, but no handler can be attached while the constructor
			// runs, so no event is raised.
			QueueCountingMethod = old.QueueCountingMethod;
			BkgSensitivity = old.BkgSensitivity;
		}

		/// <summary> Параметры подсчета очереди по умолчанию </summary>
		public static QueueCounterSettings DefaultSettings()
		{
			// BkgSensitivity stays Medium from the constructor. The person box is 0.1 by 0.1 with
			// its corner at 0.45, 0.45, which puts its centre at 0.5, 0.5.
			return new QueueCounterSettings
			       {
			       	PerspectiveSettings = new PerspectiveSettings(),
			       	DetectionAreas = DefaultDetectionArea(),
			       	CntMaxTotal = 10,
			       	CntMedTotal = 5,
			       	HumanRect = new Rect(0.45, 0.45, 0.1, 0.1),
			       	QueueCountingMethod = QcMethod.BricksBackground
			       };
		}

		/// <summary>
		/// Every call builds a new list and a new zone, so two settings objects never share a
		/// default zone.
		/// </summary>
		private static List<DetectZoneDef> DefaultDetectionArea()
		{
			var zone = DetectZoneDef.DefaultZone();
			return new List<DetectZoneDef> { zone };
		}

		/// <summary>
		/// Treats both Rect.Empty and an all-zero Rect as a broken person box and resets it to the
		/// DefaultSettings box.
		/// </summary>
		[OnDeserialized]
		internal void OnDeserializedMethod(StreamingContext context)
		{
			//fix of broken ROI of people
			if (HumanRect == Rect.Empty || HumanRect == new Rect())
				HumanRect = new Rect(0.45, 0.45, 0.1, 0.1);

			//version upgrade
			if (!_usingNewSettings)
			{
				// Writes the field directly, so no PropertyChanged is raised during
				// deserialization.
				_bkgSensitivity = BackgroundSensitivity.Medium;
				_usingNewSettings = true;
			}
		}
	}
}
