/*
 * Code-behind for a settings dialog that edits an AbandonedObjectSettings instance in place and
 * serves as its own binding source. The constructor fills the enum option lists, makes sure a zone
 * exists, builds the localized alarm-time table and preselects the entry that matches or is
 * nearest to the current alarm time, then sets DataContext. Two buttons open editors for the
 * object size limits and for the zone. Each editor works on copies and writes back to Settings
 * only on OK. Apply closes the dialog with DialogResult true unless the zone map is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GUISDK.Controls;
using Localization;
using GUISDK;
using GUISDK.GuiEngine;
using AbandonedObject.Common;
using SceneQuality = AbandonedObject.Common.SceneQuality;

namespace AbandonedObject.Client
{
    /// <summary>
    /// Окно настроек детекта
    /// </summary>
    public partial class SettingsWindow
    {
        private readonly Guid _brirarelId;
        /// <summary>
        /// Maps each localized duration label to its TimeSpan; the labels are both the list shown
        /// to the user and the lookup keys.
        /// </summary>
        private readonly Dictionary<string, TimeSpan> _detectionTimes;
        private string _selectedTime;
        private readonly WindowPresenter _windowPresenter;
        private readonly WindowPresenterOptions _options;
        /// <summary>
        /// False when the incoming settings had no zone and the constructor had to create one.
        /// </summary>
        private readonly bool _zoneExisted;
        /// <summary>
        /// Была ли зона в настройках
        /// </summary>
        public bool IsZoneExisted
        {
            get { return _zoneExisted; }
        }

        /// <summary>
        /// Объект настроек
        /// </summary>
        public AbandonedObjectSettings Settings { get; private set; }

        /// <summary>
        /// Возможные аттрибуты качества сцены
        /// </summary>
        public IList SceneQualities { get; private set; }

        /// <summary>
        /// Возможные уровни чувствительности
        /// </summary>
        public IList Sensitivities { get; private set; }

        /// <summary>
        /// Возможные режимы работы детектора
        /// </summary>
        public IList PerfModes { get; private set; }

        /// <summary>
        /// Возможные времена детекта
        /// </summary>
        public IList DetectionTimes
        {
            // A new list is built on each read, in the dictionary's enumeration order.
            get { return _detectionTimes.Keys.ToList(); }
        }

        /// <summary>
        /// Выбранное значение времени детекта
        /// </summary>
        public string SelectedTime
        {
            get { return _selectedTime; }
            set
            {
                _selectedTime = value;
                // Picking a label writes its duration straight into Settings; a label that is not
                // in the table throws KeyNotFoundException, and null throws ArgumentNullException.
                Settings.AlarmTime = _detectionTimes[_selectedTime];
            }
        }

        public SettingsWindow(Guid brirarelId, AbandonedObjectSettings settings)
        {
            _brirarelId = brirarelId;
            _windowPresenter = new WindowPresenter();
            _options = new WindowPresenterOptions(false, default(WindowBottomButtons),
                default(WindowPresenterColorScheme), true);
            
            InitializeComponent();
            FillSettingsLists();
            // The caller's object is kept rather than copied, so edits made by the dialog land in
            // the caller's settings even if Apply is never pressed.
            Settings = settings;
            // Labels come from localization, so they must all differ, because Dictionary.Add
            // throws on a duplicate key.
            _detectionTimes = new Dictionary<string, TimeSpan>();
            _zoneExisted = true;
            if (Settings.Zone == null)
            {
                Settings.Zone = new ZoneBase();
                _zoneExisted = false;
            }

            //Заполнение колеекции времени детекта
            _detectionTimes.Add(Localization.Strings.Plugins.AbandonedObject.DetectionTme30sec,
                new TimeSpan(0, 0, 30));
            _detectionTimes.Add(Localization.Strings.Plugins.AbandonedObject.DetectionTme1min,
                new TimeSpan(0, 0, 60));
            _detectionTimes.Add(Localization.Strings.Plugins.AbandonedObject.DetectionTme1halfmin,
                new TimeSpan(0, 0, 90));
            _detectionTimes.Add(Localization.Strings.Plugins.AbandonedObject.DetectionTme2min,
                new TimeSpan(0, 0, 120));
            _detectionTimes.Add(Localization.Strings.Plugins.AbandonedObject.DetectionTme3min,
                new TimeSpan(0, 0, 180));
            _detectionTimes.Add(Localization.Strings.Plugins.AbandonedObject.DetectionTme5min,
                new TimeSpan(0, 0, 300));
            _detectionTimes.Add(Localization.Strings.Plugins.AbandonedObject.DetectionTme10min,
                new TimeSpan(0, 0, 600));

            // Starts at the largest possible value so the first difference always replaces it.
            var minDifferenceSeconds = TimeSpan.MaxValue.TotalSeconds;
            string closestTime = "";

            _selectedTime = "";
            foreach (string t in _detectionTimes.Keys)
            {
                TimeSpan time = _detectionTimes[t];
                if (Settings.AlarmTime == time)
                {
                    _selectedTime = t;
                    break;
                }
                
                // Without an exact match the nearest duration wins, and the strict < keeps the
                // earlier entry on a tie. An AlarmTime of 100 s gives differences 70, 40, 10, 20,
                // 80, 200 and 500, so the 90-second label is chosen.
                var differenceSeconds = Math.Abs((Settings.AlarmTime - time).TotalSeconds);
                if (differenceSeconds < minDifferenceSeconds)
                {
                    minDifferenceSeconds = differenceSeconds;
                    closestTime = t;
                }
            }
            if (_selectedTime == "")
            {
                // Assigned to the field, not the property, so a rounded choice is only displayed;
                // Settings.AlarmTime keeps its original value until the user picks a label.
                _selectedTime = closestTime;
            }

            // Settings, the option lists and the selected time are all set before DataContext, so
            // the bindings find them when the context is set.
            DataContext = this;
        }

        /// <summary>
        /// Заполнить списки настроек
        /// </summary>
        private void FillSettingsLists()
        {
            // Each list holds boxed enum values for the option selectors to bind to.
            SceneQualities = GetEnumList(typeof(SceneQuality));
            Sensitivities = GetEnumList(typeof(DetectionSensitivity));
            PerfModes = GetEnumList(typeof(PerfMode));
        }

        /// <summary>
        /// Событие нажатия на кнопку, которая открывает редактор размеров объекта
        /// </summary>
        private void OnHelpBtnClick(object sender, RoutedEventArgs e)
        {
            // The current limits are copied into new Rect values, so the editor never touches
            // Settings directly.
            var rectangle = new System.Windows.Rect(Settings.MinObjectSizeRect.X,
                Settings.MinObjectSizeRect.Y, 
                Settings.MinObjectSizeRect.Width, Settings.MinObjectSizeRect.Height);
            var maxRectangle = new System.Windows.Rect(Settings.MaxObjectSizeRect.X,
                Settings.MaxObjectSizeRect.Y, 
                Settings.MaxObjectSizeRect.Width, Settings.MaxObjectSizeRect.Height);
            
            var minMaxSizeEditorVm = new MinMaxSizeEditorVm(_brirarelId, rectangle, maxRectangle,
                true, 480, 640, false);

           
            // IsOkPressed is read right after ShowOkCancel returns; on cancel both limits stay
            // unchanged.
            _windowPresenter.ShowOkCancel(minMaxSizeEditorVm, _options);

            if (!minMaxSizeEditorVm.IsOkPressed)  
            {
                return;
            }

            // Both limits are replaced together from the editor's relative rectangles.
            Settings.MinObjectSizeRect
                = new System.Windows.Rect(minMaxSizeEditorVm.RelativeRectMin.X,
                    minMaxSizeEditorVm.RelativeRectMin.Y,
                    minMaxSizeEditorVm.RelativeRectMin.Width,
                    minMaxSizeEditorVm.RelativeRectMin.Height);

            Settings.MaxObjectSizeRect
                = new System.Windows.Rect(minMaxSizeEditorVm.RelativeRectMax.X,
                    minMaxSizeEditorVm.RelativeRectMax.Y,
                    minMaxSizeEditorVm.RelativeRectMax.Width,
                    minMaxSizeEditorVm.RelativeRectMax.Height);
        }

        /// <summary>
        /// Событие нажатия на кнопку, которая открывает редактор зоны
        /// </summary>
        private void ZoneEditorBtn_OnClick(object sender, RoutedEventArgs e)
        {
            // Editing a copy of the map keeps Settings.Zone untouched if the editor is cancelled.
            var copyZone = new ZoneBase(Settings.Zone.Map);
            
            var zones = new System.Collections.ObjectModel.Collection<ZoneBase>
            {
                copyZone
            };
            
            var zoneEditorVm = new ZoneEditorVm(_brirarelId, zones, 1);
            _windowPresenter.ShowOkCancel(zoneEditorVm, _options);
            
            if (!zoneEditorVm.IsOkPressed)
            { return; }
            
            var tmpZones = zoneEditorVm.Zones;
            if (tmpZones == null || tmpZones.Count == 0)
            { return; }

            // Only the first returned zone is kept, and it is copied again. An empty returned
            // collection keeps the old zone.
            Settings.Zone = new ZoneBase(tmpZones[0].Map);
        }

        private static IList GetEnumList(Type enumType)
        {
            // Values follow the order of Enum.GetValues, which is sorted by underlying value, and
            // each value is boxed as object.
            var result = new List<object>();
            foreach (var item in Enum.GetValues(enumType))
            {
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Событие нажатия на кнопку "Применить"
        /// </summary>
        private void ApplyBtn_OnClick(object sender, RoutedEventArgs e)
        {
            // Zone is never null here because the constructor creates one when it is missing; an
            // empty map shows the message and keeps the dialog open.
            if (Settings.Zone.IsMapEmpty())
            {
                McMessageBox.Show(GUISDK.Helpers.AncestorHelper.FindActiveWindow(),
                    Strings.Plugins.ShelfFullness.SettingsNotSetError,
                    Strings.GUI.GUIcommon.InformationTitle,
                    default(McMessageBoxButton),
                    default(MessageBoxType));
                return;
            }

            // Setting DialogResult closes a dialog shown with ShowDialog and reports success to
            // its caller.
            DialogResult = true;
        }
    }
}
