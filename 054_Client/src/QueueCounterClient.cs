/*
 * Shows a settings dialog for a queue-counting video analytics plugin and returns the edited
 * settings. The plugin client's SetSettings builds a settings object, opens
 * QueueCounterOptionsWindow modally, and keeps the window's Settings only when Apply was pressed.
 * The window keeps an observable list of zone definitions and shares it with ZoneDrawingControl,
 * which draws one resizable border per zone over the channel's video. It also rebuilds every
 * border whenever that list changes. Zone rectangles are stored as fractions of the canvas size
 * and scaled to canvas pixels for drawing. Each border must be written back with SaveZoneRect
 * before the selection or the list changes, or its edits are lost.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Xml.Serialization;
using Gardalor;
using Gardalor.Analysis;
using GUISDK;
using GUISDK.Helpers;
using QueueCounter.Common;
using Localization;
using System.Windows.Controls;

/// <summary>
/// Settings window
/// </summary>
public partial class QueueCounterOptionsWindow : INotifyPropertyChanged
{
	/// <summary>
	/// Caps how many zones AddZoneButton_Click will create.
	/// </summary>
	private const int MAX_ZONES_COUNT = 6;

	/// <summary>
	/// Channel unique GUID
	/// </summary>
	private readonly Guid _channel;
	/// <summary>
	/// Working list bound to LbZones and handed by reference to DrawingControl. It holds the same
	/// DetectZoneDef instances as Settings.DetectionAreas, which is refilled from it only on Apply.
	/// </summary>
	private ObservableCollection<DetectZoneDef> _detectionZones;

	/// <summary>
	/// Settings
	/// </summary>
	public QueueCounterSettings Settings { get; }

	/// <summary>
	/// Returns true if settings have been changed
	/// </summary>
	public bool NeedSaveSettings { get; private set; }

	/// <summary>
	/// Bound through DataContext to the selected zone's CntMax. It reads as an empty string when no
	/// zone is selected, and the setter expects integer text.
	/// </summary>
	public string StMaxCnt
	{
		get { return LbZones.Items.Count > 0 && LbZones.SelectedIndex >= 0 ? _detectionZones[LbZones.SelectedIndex].CntMax.ToString() : ""; }
		set { if (LbZones.Items.Count > 0 && LbZones.SelectedIndex >= 0) _detectionZones[LbZones.SelectedIndex].CntMax = Convert.ToInt32(value); }
	}

	public string StMedCnt
	{
		get { return LbZones.Items.Count > 0 && LbZones.SelectedIndex >= 0 ? _detectionZones[LbZones.SelectedIndex].CntMed.ToString() : ""; }
		set { if (LbZones.Items.Count > 0 && LbZones.SelectedIndex >= 0) _detectionZones[LbZones.SelectedIndex].CntMed = Convert.ToInt32(value); }
	}

	public QueueCounterOptionsWindow(Guid channel, QueueCounterSettings settings)
	{
		InitializeComponent();
		// Makes the StMaxCnt and StMedCnt bindings resolve against this window.
		this.DataContext = this;
		_channel = channel;
		// A null settings argument falls back to defaults; otherwise the dialog edits a new
		// QueueCounterSettings built from it.
		Settings = (settings == null)
					   ? QueueCounterSettings.DefaultSettings()
					   : new QueueCounterSettings(settings);
	}

	/// <summary>
	/// "Dialog opening" eventhandler 
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void UserControl_Loaded(object sender, RoutedEventArgs e)
	{
		_detectionZones = new ObservableCollection<DetectZoneDef>();
		foreach (DetectZoneDef zone in Settings.DetectionAreas)
		{
			_detectionZones.Add(zone);
		}

		LbZones.ItemsSource = _detectionZones;
		// Must run before selecting index 0. That selection fires LbZones_SelectionChanged, which
		// drives DrawingControl.SelectedZoneIndex and needs the drawing control's zone list to be
		// set.
		DrawingControl.LoadChannel(_channel, _detectionZones,
							  Settings.HumanRect);

		if (LbZones.Items.Count > 0)
		{
			LbZones.SelectedIndex = 0;
		}

		//Укажем здесь те значения чувствительности, что мы готовы поддерживать
		SensitivityComboBox.Items.Add(BackgroundSensitivity.Minimum);
		// Only these five sensitivity values are offered. The current value is selected after they
		// are added so SelectedItem can match one of them.
		SensitivityComboBox.Items.Add(BackgroundSensitivity.Low);
		SensitivityComboBox.Items.Add(BackgroundSensitivity.Medium);
		SensitivityComboBox.Items.Add(BackgroundSensitivity.High);
		SensitivityComboBox.Items.Add(BackgroundSensitivity.Maximum);

		//Укажем, что для текущих настроек определена текущая чувствительность
		SensitivityComboBox.SelectedItem = Settings.BkgSensitivity;

		MaxTotalTextBox.Text = Settings.CntMaxTotal.ToString();
		MedTotalTextBox.Text = Settings.CntMedTotal.ToString();
	}

	/// <summary>
	/// "Add detection area" eventhandler 
	/// </summary>
	private void AddZoneButton_Click(object sender, RoutedEventArgs e)
	{
		// At the limit no zone is added, but the selection still moves to the last item.
		if (_detectionZones.Count < MAX_ZONES_COUNT)
		{
			DetectZoneDef dzdef = DetectZoneDef.DefaultZone();
			if (_detectionZones.Count > 0)
			{
				// A new zone copies the last zone's thresholds and is named with the default name
				// plus the prior count, e.g. with 2 zones it gets suffix " 2". The first zone
				// keeps DefaultZone's name.
				dzdef.CntMed = _detectionZones[_detectionZones.Count - 1].CntMed;
				dzdef.CntMax = _detectionZones[_detectionZones.Count - 1].CntMax;
				dzdef.Name = Strings.Plugins.CrowdCounter.DefaultZoneName + " " + _detectionZones.Count;
			}

			// Saved before Add because Add raises CollectionChanged, which recreates all borders
			// from the definitions.
			DrawingControl.SaveZoneRect(LbZones.SelectedIndex);
			_detectionZones.Add(dzdef);
		}
		// Changing the selection fires LbZones_SelectionChanged, which activates the new zone's
		// border.
		LbZones.SelectedIndex = LbZones.Items.Count - 1;
	}

	/// <summary>
	/// "Remove detection area" eventhandler 
	/// </summary>
	private void RemoveZoneButton_Click(object sender, RoutedEventArgs e)
	{
		if (LbZones.SelectedIndex < 0 || LbZones.SelectedIndex > MAX_ZONES_COUNT)
			return;

		// Saves the border first so the collection rebuild triggered by RemoveAt starts from
		// current rectangles.
		DrawingControl.SaveZoneRect(LbZones.SelectedIndex);
		_detectionZones.RemoveAt(LbZones.SelectedIndex);

		if (LbZones.Items.Count > 0)
		{
			LbZones.SelectedIndex = 0;
		}
	}

	/// <summary>
	/// "Cancel settings" eventhandler 
	/// </summary>
	private void CancelButton_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// "Apply settings" eventhandler 
	/// </summary>
	private void ApplyButton_Click(object sender, EventArgs e)
	{
		// Saves the selected zone's border and removes all borders from the canvas before the
		// zones are copied into Settings.
		DrawingControl.DetachZones();
		Settings.DetectionAreas.Clear();
		foreach (DetectZoneDef zone in _detectionZones)
		{
			Settings.DetectionAreas.Add(zone);
		}

		Settings.HumanRect = DrawingControl.GetHumanRect();
		// Totals come from the text boxes, which the TextChanged handlers keep as integer text.
		Settings.CntMaxTotal = Convert.ToInt32(MaxTotalTextBox.Text);
		Settings.CntMedTotal = Convert.ToInt32(MedTotalTextBox.Text);
		Settings.QueueCountingMethod = QcMethod.BricksBackground;

		//выписываем из панели настроек
		Settings.BkgSensitivity = (BackgroundSensitivity)SensitivityComboBox.SelectedItem;
		// Tells SetSettings to take Settings instead of its unedited copy.
		NeedSaveSettings = true;
		Close();
	}

	/// <summary>
	/// "Zone selection changed" eventhandler 
	/// </summary>
	private void LbZones_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{

		// The setter saves the previously selected border, then redraws with only this zone
		// active.
		DrawingControl.SelectedZoneIndex = LbZones.SelectedIndex;
		if (LbZones.SelectedIndex >= 0)
			ZoneParamsLabel.Content = Strings.Plugins.QueueCounter.Params + " " + _detectionZones[LbZones.SelectedIndex].Name;
		if (PropertyChanged == null) return;
		// Refreshes the bound per-zone count boxes for the newly selected zone.
		PropertyChanged(this, new PropertyChangedEventArgs("StMaxCnt"));
		PropertyChanged(this, new PropertyChangedEventArgs("StMedCnt"));
	}

	public event PropertyChangedEventHandler PropertyChanged;

	private void FilteredTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
	{
		// Keeps the median total at least 1 and the max total above it. An empty or "0" median
		// becomes "1", the max minimum becomes 2, and an empty max becomes "2".
		if (MedTotalTextBox.Text == "" || MedTotalTextBox.Text == "0")
		{
			MedTotalTextBox.Text = "1";
			MaxTotalTextBox.MinimumDigit = 2;
			MaxTotalTextBox.Text = MaxTotalTextBox.Text == "" ? "2" : MaxTotalTextBox.Text;
		}
		else
		{
			int maxVal;

			if (!int.TryParse(MaxTotalTextBox.Text, out maxVal))
			{
				MaxTotalTextBox.MinimumDigit = int.Parse(MedTotalTextBox.Text) + 1;
				MaxTotalTextBox.Text = "";
			}
			else
			{
				// Example: median 5 and max 4 gives MinimumDigit 6 and clears the max text.
				MaxTotalTextBox.MinimumDigit = int.Parse(MedTotalTextBox.Text) + 1;
				if (int.Parse(MaxTotalTextBox.Text) <= int.Parse(MedTotalTextBox.Text))
					MaxTotalTextBox.Text = "";
			}
		}
	}

	private void TbMaxTotal_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
	{
		// An empty or "0" max is replaced by MinimumDigit, e.g. "6" after the clearing case above.
		if (MaxTotalTextBox.Text == "" || MaxTotalTextBox.Text == "0")
		{
			MaxTotalTextBox.Text = MaxTotalTextBox.MinimumDigit.ToString();
		}
	}
}

/// <summary>
/// Analytics plugin entry point for main thread
/// </summary>
[PluginHasSettings]
[PluginGUILocalizedName("Plugins.QueueCounter.QueueCounterPluginName")]
[Guid("AFB97843-1E21-432D-92D7-B7A8E271B321")]
[PluginRegistration]
internal class QueueCounterAnalystClient : IVideoAnalystClient
{
	public PluginSettings SetSettings(Guid channel,
									  ISettingsHost settingsHost,
									  PluginSettings settings,
									  object decodingService,
									  IPluginClientToolSet pluginClientToolSet)
	{
		// Edits a new settings object, so the stored settings are untouched if the dialog is
		// cancelled.
		QueueCounterSettings valueSettings = new QueueCounterSettings((QueueCounterSettings)settings.channelSpecificSettings);
		QueueCounterOptionsWindow win = new QueueCounterOptionsWindow(channel, valueSettings);
		// The owner is the active application window, or null when no application or active window
		// exists.
		win.Owner = Application.Current?.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
		win.ShowDialog();

		if (win.NeedSaveSettings)
			valueSettings = win.Settings;

		// General settings pass through unchanged; only the channel-specific part can differ.
		return new PluginSettings
		{
			generalSettings = settings.generalSettings,
			channelSpecificSettings = valueSettings
		};
	}

	public bool NeedFrameDecodingService()
	{
		return false;
	}

	/// <summary>
	/// Produces one VideoAnalystZone per detection area, in list order, each with an empty Guid and
	/// the zone's name.
	/// </summary>
	public List<VideoAnalystZone> GetZones(object channelSpecificSettings)
	{
		var zones = new List<VideoAnalystZone>();
		var zSettings = (QueueCounterSettings)channelSpecificSettings;
		for (int i = 0; i < zSettings.DetectionAreas.Count; i++)
		{
			//Guids zero-value
			zones.Add(new VideoAnalystZone(Guid.Empty, zSettings.DetectionAreas[i].Name));
		}
		return zones;
	}

	public object GetChannelSpecificSettingsCopy(object channelSpecificSettings)
	{
		return new QueueCounterSettings((QueueCounterSettings)channelSpecificSettings);
	}
}

/// <summary>
/// Interaction logic for DrawingControlArcRtQc.xaml
/// </summary>
public partial class ZoneDrawingControl
{
	private int _selectedZoneIndex;
	/// <summary>
	/// The setter saves the border at the old index into its definition before switching, then
	/// rebuilds the borders.
	/// </summary>
	public int SelectedZoneIndex
	{
		get { return _selectedZoneIndex; }
		set
		{
			SaveZoneRect(_selectedZoneIndex);
			_selectedZoneIndex = value;
			UpdateRects(_selectedZoneIndex);
		}
	}

	private ObservableCollection<DetectZoneDef> _zones;
	/// <summary>
	/// Parallel to _zones: border i draws zone i, an index match that SaveZoneRect relies on.
	/// </summary>
	private readonly List<ResizingBorder> _zoneRects; //Необходимо для того чтобы не нужно было обращаться к уже ушедшим из памяти объектам
	private ResizingBorder _humanRect;

	public ZoneDrawingControl()
	{
		InitializeComponent();
		_zoneRects = new List<ResizingBorder>();
	}

	public void LoadChannel(Guid channel, ObservableCollection<DetectZoneDef> zones, Rect humanRect)
	{
		_zones = zones;
		// Any later add or remove on the shared list triggers a full rebuild of the borders.
		_zones.CollectionChanged += Zones_CollectionChanged;

		foreach (DetectZoneDef definition in _zones)
			_zoneRects.Add(CreateZone(definition));

		Rect abs = humanRect;
		// Converts the stored fractions to canvas pixels.
		abs.Scale(MainCanvas.Width, MainCanvas.Height);
		_humanRect = CreateHumanRect(abs);
		// Places the human-size border above the zone borders.
		_humanRect.SetZIndex(150);

		RtViewer.Play(channel); //Проигрывание видео в реалтайме

		try
		{
			// Loads the last 20 seconds of archive; any failure is ignored so the dialog still
			// opens.
			ArchiveVideoViewer.SwitchToChannel(channel, DateTime.Now.AddSeconds(-20)); //Стянуть 20 секунд архива
		}
		catch (Exception)
		{

		}
	}

	private void Zones_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
	{
		// Detaches every border and recreates all of them from the definitions. Border edits not
		// saved beforehand are discarded.
		foreach (ResizingBorder z in _zoneRects)
			z.MainCanvas = null;
		_zoneRects.Clear();

		foreach (QueueCounter.Common.DetectZoneDef definition in _zones)
			_zoneRects.Add(CreateZone(definition));

	}

	public void DetachZones()
	{
		SaveZoneRect(_selectedZoneIndex);
		foreach (ResizingBorder border in _zoneRects)
			border.MainCanvas = null;
	}

	public ResizingBorder CreateZone(DetectZoneDef zoneDef)
	{
		// Example: Zone (0.25, 0.5, 0.5, 0.25) on a 400×300 canvas becomes (100, 150, 200, 75) in
		// pixels.
		Rect absRect = zoneDef.Zone; //Работать стоит в отношении размера элемента управления
		absRect.Scale(MainCanvas.Width, MainCanvas.Height);
		return new ResizingBorder
				   {
					   BorderRect = absRect,
					   MainCanvas = MainCanvas,
					   ContextText = zoneDef.Name,
					   IsActive = true
				   };
	}

	private ResizingBorder CreateHumanRect(Rect absRect)
	{
		return new ResizingBorder
				   {
					   MainCanvas =
						 MainCanvas,
					   BorderRect = absRect,
					   ContextText =
						 Localization.Strings.Plugins.QueueCounter.HumanSize,
					   IsActive = true
				   };
	}

	private void UpdateRects(int curId)
	{
		//Отключаем старые прямоугольники
		foreach (ResizingBorder z in _zoneRects)
			z.MainCanvas = null;
		_zoneRects.Clear();

		foreach (DetectZoneDef definition in _zones)
			_zoneRects.Add(CreateZone(definition));
		// Only curId is left active; an index of -1 leaves every border inactive.
		for (int i = 0; i < _zoneRects.Count; i++)
			_zoneRects[i].IsActive = (i == curId);
	}

	public void SaveZoneRect(int index)
	{
		// Negative, out-of-range or null-entry indexes and an unset list make this a no-op.
		if (!(index >= 0 && _zones != null && _zones.Count > index && _zones[index] != null))
			return;

		_zones[index].Zone = Proportionalize(_zoneRects[index].BorderRect);
	}

	public Rect GetHumanRect()
	{
		return Proportionalize(_humanRect.BorderRect);
	}

	private Rect Proportionalize(Rect r)
	{
		Rect prop = r;
		// Inverse of the scaling in CreateZone, e.g. a 200-pixel width on a 400-pixel canvas
		// becomes 0.5.
		prop.Scale(1 / MainCanvas.Width, 1 / MainCanvas.Height);
		return prop;
	}

	// Установить зону по умолчанию
	public void ResetZoneRect(int index)
	{
		// Covers the whole canvas; the definition changes only when SaveZoneRect is next called.
		_zoneRects[index].BorderRect = new Rect(0, 0, MainCanvas.Width, MainCanvas.Height);
	}
}

/// <summary>
/// Converts (without conversion back) BackgroundSensitivity value to its localized description with const values.
/// </summary>
class BackgroundSensitivityConverter : System.Windows.Data.IValueConverter
{
	public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		// Returns the localized description for a BackgroundSensitivity and null for any other
		// value. ConvertBack throws, so bindings can only use it one way.
		return value is BackgroundSensitivity ? ((BackgroundSensitivity)value).GetLocalizedDescription() : null;
	}

	public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		throw new NotSupportedException();
	}
}
