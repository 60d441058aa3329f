using System;
using System.Collections.ObjectModel;
using System.Globalization;
using Gardalor.GUI;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.FaceDatabase;
using FaceRecognition.Client.Visualizing;
using FaceRecognition.Common;
using FaceRecognition.Events;
using GUISDK;
using Media = System.Windows.Media;

namespace FaceRecognition.Client.Report
{
	/// <summary>
	/// Модель отображения записи в таблице интергации "Отчет по детекциям"
	/// </summary>
	internal class FaceReportRecordVm : FaceViewerItemVm, IScrollableListViewItem, IComparable
	{
		#region Variables

		private const int MaxGroupsCountInList = 3;
		private const int ImageHeight = 58;

		#endregion

		#region .ctor

		/// <summary>
		/// Инициализация новой модели
		/// </summary>
		/// <param name="rawEvent">Событие детекции лица</param>
		/// <param name="channelName">Имя канала</param>
		/// <param name="nullableRecord">Карточка лица</param>
		/// <param name="channelId">Идентификатор канала</param>
		/// <param name="faceContext">Хранит права на просмотр и редактирование Встретившихся</param>
		public FaceReportRecordVm(FaceDetectedNotifyEvent rawEvent, string channelName, FaceRecord nullableRecord,
			Guid channelId, IFaceContext faceContext, bool needDownloadPhoto, FaceDatabaseClientCache faceDatabaseCache)
			: base(rawEvent, channelId, nullableRecord,  ImageHeight,  channelName, faceDatabaseCache)
		{
			// A covered face gives no reliable attributes, so gender, age and emotion are set to
			// unknown values instead of the event data.
			Gender = rawEvent.IsFaceCovered ? FaceGender.Unknown : (FaceGender)rawEvent.Gender;
			Age = rawEvent.IsFaceCovered ? Int32.MinValue : rawEvent.Age;
			Emotion = rawEvent.IsFaceCovered ? FaceEmotion.Unknown : (FaceEmotion)rawEvent.Emotion;
			SelectedEmotion = ConvertEmotionToSelectedEmotion(Emotion);
			// Confidence is a fraction rounded to a whole percent, e.g. 0.734 gives "73%"; empty
			// for covered faces.
			EmotionConfidence = (rawEvent.IsFaceCovered) ? String.Empty : string.Format("{0}%", Math.Round(rawEvent.EmotionConfidence*100));
			// Temperatures at or below 0.01 are treated as not measured and leave the text null
			// and the alarm flag false.
			if (faceContext.IsTemperatureDetectionEnabledOnChannel(channelId) && rawEvent.TemperatureDegreesCelsius > 0.01)
			{
				// Invariant culture keeps a dot as the decimal separator whatever the UI language;
				// e.g. 36.64 gives "36.6°C".
				TemperatureDegreesCelsius = rawEvent.TemperatureDegreesCelsius.ToString("00.0", CultureInfo.InvariantCulture) + "°C";
				var thresholdTemperature = faceContext.GetAlarmTemperatureDegreesCelsiusOrDefault(channelId);
				// The threshold itself counts as an alarm.
				IsAlarmTemperature = rawEvent.TemperatureDegreesCelsius >= thresholdTemperature;
			}

			// Reset before the optional download below so the row does not treat the image as
			// already present.
			PhotoFaceItemVm.IsFaceImageLoaded = false;

			var clientRights = faceContext.PluginToolSet.PluginClientRights;
			CanUseDatabase = clientRights.CanUseDatabase;
			FaceDatabaseGroupItems = new ObservableCollection<FaceDatabaseGroupItemVm>();

			this.DoubleClickCommand = new RelayCommand(_ => { this.DoubleClickExecuted?.Invoke(); });
			this.SetFaceForArchiveCommand = new RelayCommand(_ => { this.SettingFaceForArchive?.Invoke(this); });
			this.AddToFaceDatabaseCommand = new RelayCommand(_ => { this.AddingToFaceDatabase?.Invoke(this); });
			this.AddFaceToRecordCommand = new RelayCommand(_ => { this.AddingFaceToRecord?.Invoke(this); });

			if (nullableRecord != null)
			{
				// The full group list is kept even though at most three groups are displayed.
				_databaseFaceGroups = nullableRecord.Groups;

				foreach (var groupModel in nullableRecord.Groups)
				{
					// Set before the limit check, so after the loop it is true only when there
					// were more groups than the three shown; a record with exactly three groups
					// leaves it false.
					IsGroupsCountExceeded = FaceDatabaseGroupItems.Count >= MaxGroupsCountInList;
					if (IsGroupsCountExceeded)
					{
						break;
					}

					var brush = new Media.SolidColorBrush(groupModel.Color.GetColorFromInt());
					var groupItem = new FaceDatabaseGroupItemVm(groupModel.Name, brush);
					FaceDatabaseGroupItems.Add(groupItem);
				}

				FirstName = nullableRecord.FirstName;
				LastName = nullableRecord.LastName;
				Patronymic = nullableRecord.Patronymic;
				AdditionalInfo = nullableRecord.AdditionalInfo;

				PhotoFaceItemVm.DatabaseFaceId = nullableRecord.Id;
			}

			// Only FormatException is swallowed; Confidence and Age keep whatever was set before
			// the failure.
			try
			{
				InitializeConfidence();
				// Age outside 0..100 is shown as 0; this also turns the Int32.MinValue set for
				// covered faces into 0.
				if (Age > 100 || Age < 0)
				{
					Age = 0;
				}
			}
			catch (FormatException)
			{
			}

			IsEditCatalogDisabled = !clientRights.CanAccessEditingAnalystPluginsInClient;

			// The download starts last, after the database face id has been set.
			if (needDownloadPhoto)
			{
				PhotoFaceItemVm.DownloadFaceImageAsync();
			}
		}

		#endregion

		#region Properties

		public event Action DoubleClickExecuted;
		public event Action<FaceReportRecordVm> SettingFaceForArchive;
		public event Action<FaceReportRecordVm> AddingToFaceDatabase;
		public event Action<FaceReportRecordVm> AddingFaceToRecord;
		
		/// <summary>
		/// Признак созданности очереди поиска по архиву
		/// </summary>
		public bool IsArchiveSearchAvailable
		{
			get { return this.NotifyPropertyGet(() => IsArchiveSearchAvailable); }
			set { this.NotifyPropertySet(() => IsArchiveSearchAvailable, value); }
		}

		/// <summary>
		/// Доступность распознавания лиц
		/// </summary>
		public bool IsFaceRecognitionAvailable
		{
			get { return this.NotifyPropertyGet(() => IsFaceRecognitionAvailable); }
			set { this.NotifyPropertySet(() => IsFaceRecognitionAvailable, value); }
		}

		/// <summary>
		/// Доступность задания поиска по архиву для подбора
		/// </summary>
		public bool IsArchiveFrameEnabled
		{
			get { return this.NotifyPropertyGet(() => IsArchiveFrameEnabled); }
			set { this.NotifyPropertySet(() => IsArchiveFrameEnabled, value); }
		}

		/// <summary>
		/// Доступ к добавлению записей в Встретившиеся
		/// </summary>
		public bool IsEditCatalogDisabled
		{
			get { return this.NotifyPropertyGet(() => IsEditCatalogDisabled); }
			set { this.NotifyPropertySet(() => IsEditCatalogDisabled, value); }
		}

		/// <summary>
		/// Превышена пороговая температура
		/// </summary>
		public bool IsAlarmTemperature
		{
			get { return this.NotifyPropertyGet(() => IsAlarmTemperature); }
			set { this.NotifyPropertySet(() => IsAlarmTemperature, value); }
		}

		/// <summary>
		/// Температура в градусах по Цельсию
		/// </summary>
		public string TemperatureDegreesCelsius
		{
			get { return this.NotifyPropertyGet(() => TemperatureDegreesCelsius); }
			set { this.NotifyPropertySet(() => TemperatureDegreesCelsius, value); }
		}

		/// <summary>
		/// Обработчик двойного клика
		/// </summary>
		public System.Windows.Input.ICommand DoubleClickCommand { get; }

		/// <summary>
		/// Команда установки распознанного лица для архивации
		/// </summary>
		public System.Windows.Input.ICommand SetFaceForArchiveCommand { get; }

		/// <summary>
		/// Обработчик добавления лица в Встретившиеся
		/// </summary>
		public System.Windows.Input.ICommand AddToFaceDatabaseCommand { get; }

		/// <summary>
		/// Обработчик добавления лица в запись лица
		/// </summary>
		public System.Windows.Input.ICommand AddFaceToRecordCommand { get; }

		/// <summary>
		/// Вероятность сходства лица
		/// </summary>
		public int Confidence
		{
			get { return this.NotifyPropertyGet(() => Confidence); }
			set { this.NotifyPropertySet(() => Confidence, value); }
		}

		/// <summary>
		/// Пол
		/// </summary>
		public FaceGender Gender
		{
			get { return this.NotifyPropertyGet(() => Gender); }
			set { this.NotifyPropertySet(() => Gender, value); }
		}

		/// <summary>
		/// Возраст
		/// </summary>
		public int Age
		{
			get { return this.NotifyPropertyGet(() => Age); }
			set { this.NotifyPropertySet(() => Age, value); }
		}

		/// <summary>
		/// Эмоция
		/// </summary>
		public FaceEmotion Emotion
		{
			get { return this.NotifyPropertyGet(() => Emotion); }
			set { this.NotifyPropertySet(() => Emotion, value); }
		}

		public SelectedEmotion SelectedEmotion
		{
			get { return this.NotifyPropertyGet(() => SelectedEmotion); }
			set { this.NotifyPropertySet(() => SelectedEmotion, value); }
		}

		/// <summary>
		/// Точность определения эмоции
		/// </summary>
		public string EmotionConfidence
		{
			get { return this.NotifyPropertyGet(() => EmotionConfidence); }
			set { this.NotifyPropertySet(() => EmotionConfidence, value); }
		}

		/// <summary>
		/// Превышено количество групп, которые можно отображать в карточке лица
		/// </summary>
		public bool IsGroupsCountExceeded
		{
			get { return this.NotifyPropertyGet(() => IsGroupsCountExceeded); }
			set { this.NotifyPropertySet(() => IsGroupsCountExceeded, value); }
		}

		/// <summary>
		/// Есть доступ к Встретившимся
		/// </summary>
		public bool CanUseDatabase
		{
			get { return this.NotifyPropertyGet(() => CanUseDatabase); }
			set { this.NotifyPropertySet(() => CanUseDatabase, value); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Сравнение с другой записью
		/// </summary>
		/// <param name="obj">Запись для сравнения</param>
		/// <returns>Число меньше, равное, или больше нуля, если текущая запись меньше,
		/// равна или больше переданной записи соответственно</returns>
		public int CompareTo(object obj)
		{
            var target = obj as IScrollableListViewItem;
            if (target == null)
            {
                return -1;
            }
            
            // Negated so newer events sort first; a null or foreign target returns -1 above,
            // putting this record before it.
            var rez = -DateTime.CompareTo(target.DateTime);
            if (rez != 0)
            {
                return rez;
            }
            
			// Ties on time fall back to ordinal comparison of the Id strings, negated so rows with
			// equal time still have a stable, reversed order; a target that is another
			// IScrollableListViewItem type gives null here and throws.
			return -String.Compare(Id.ToString(), (target as FaceReportRecordVm).Id.ToString(), StringComparison.Ordinal);
		}

		/// <summary>
		/// Проверка равенства с другой записью
		/// </summary>
		/// <returns>Признак совпадения времени и идентификатора записей</returns>
		public bool Equals(IScrollableListViewItem newScrollableListViewItem)
		{
			var newItem = newScrollableListViewItem as FaceReportRecordVm;
			return newItem != null && (DateTime == newItem.DateTime && Id == newItem.Id);
		}

		/// <summary>
		/// Инициализация вероятности сходства лица
		/// </summary>
		private void InitializeConfidence()
		{
			if (Event == null)
			{
				return;
			}

			// Similarity is a fraction; Math.Floor truncates, e.g. 0.876 gives 87, not 88.
			Confidence = (int)(Math.Floor(Event.Similarity * 100));
			if (Confidence > 100 || Confidence < 0)
			{
				// Out-of-range values such as negative similarity become 0 and skip the 0/100
				// rewrite below, so 0 survives only for invalid input.
				Confidence = 0;
				return;
			}

			if (Confidence == 100 || Confidence == 0)
			{
				// Exactly 100 percent is shown as 99 and exactly 0 as 1, so the list never displays a
				// certain match or certain mismatch; e.g. Similarity 1.0 gives 100, shown as 99. An
				// identified face keeps 99 for 0: events stored before Similarity existed read it as 0.
				Confidence = Confidence == 100 || Event.IsIdentified ? 99 : 1;
			}
		}

		private SelectedEmotion ConvertEmotionToSelectedEmotion(FaceEmotion faceEmotion)
		{
			switch (faceEmotion)
			{
				case FaceEmotion.Unknown:
					// Unknown, including every covered face, is shown as neutral.
					return SelectedEmotion.Neutral;
				case (FaceEmotion)FaceRecognitionEmotion.Smile:
					return SelectedEmotion.Smile;
				case (FaceEmotion)FaceRecognitionEmotion.Disgust:
					return SelectedEmotion.Angry;
				case (FaceEmotion)FaceRecognitionEmotion.Surprise:
					return SelectedEmotion.Surprise;
				default:
					// Any emotion value other than the four handled ones throws from the
					// constructor, so a new emotion value from the event needs a case here.
					throw new ArgumentOutOfRangeException(nameof(faceEmotion), faceEmotion, null);
			}
		}

		#endregion
	}
}
