/*
 * Edits one channel's counting settings and the general counter-reset settings in a dialog window.
 * The constructor copies both settings objects into private fields, builds the controls, and then
 * pushes those field values into the segment selector, zone editor, height and period combo boxes,
 * date picker and checkbox. Control events write the user's changes back into the fields. The
 * caller then reads the result through GetSettings and GetGeneralSettings, which build new
 * settings objects from those fields. The reset start time is read from the picker only when OK is
 * clicked.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using Localization;
using Localization.Strings.GUI.Tracker;
using Localization.Strings.GUI.Tracker.ResetsList;
using PeopleCounting3D.Common;
using GUISDK;
using GUISDK.Helpers;

namespace PeopleCounting3D.Client.GUI
{
    /// <summary>
    /// Окно с настройками профиля.
    /// </summary>
    public sealed partial class SettingsWindow
    {
        /// <summary>
        /// Channel identifier passed to both the drawing control and the zone editor.
        /// </summary>
        private readonly Guid _channelId;
        /// <summary>
        /// Минимальный размер человека в мм.
        /// </summary>
        private short _minHumanHeight;
        /// <summary>
        /// Координаты первой точки линии сегментации, соответствующие видео с камеры.
        /// </summary>
        private Point _linePoint1;
        /// <summary>
        /// Координаты второй точки линии сегментации, соответствующие видео с камеры.
        /// </summary>
        private Point _linePoint2;
        /// <summary>
        /// Ручная зона.
        /// </summary>
        private ZoneBase _zone;
        /// <summary>
        /// Флаг, использовать ли настройку зоны вручную при создании тепловой карты.
        /// </summary>
        private bool _usingManualZoneSetup;
        /// <summary>
        /// Reset start time kept in UTC: it is shown through ToLocalTime and written back through
        /// ToUniversalTime in BtOk_OnClick.
        /// </summary>
        private DateTime _zeroCountingTime;
        private CounterResetPeriod _resetPeriod;
        private bool _useReset;
        
        /// <param name="channelId">
        /// Идентификатор канала настроек.
        /// </param>
        /// <param name="settings">
        /// Свойства настроек, автоматически копируются в редактируемые поля формы.
        /// </param>
        public SettingsWindow(Guid channelId, ChannelSpecificSettings settings, GeneralSettings genSettings)
        {
            _channelId = channelId;

            // Fields are filled before InitializeComponent, so the values pushed into the controls
            // below are already available.
            CopyDataFromSettings(settings);
            CopyDataFromGeneralSettings(genSettings);

            InitializeComponent();

            DrawingControl.Initialize(channelId);
            // The handlers are attached after the initial coordinates are set, so they only react
            // to later edits by the user.
            DrawingControl.SegmentSelector.SetSegmentCoordinates(_linePoint1, _linePoint2);

            DrawingControl.SegmentSelector.Point1.PropertyChanged += Point1_PropertyChanged;
            DrawingControl.SegmentSelector.Point2.PropertyChanged += Point2_PropertyChanged;

            InitializeZoneEditor();

            CbHumanHeight.ItemsSource = Enum.GetValues(typeof(HumanHeightValues));
            // The stored millimetre height is rounded down to a whole 10 cm list entry. For
            // example, 1649 mm selects the 160 cm entry.
            CbHumanHeight.SelectedItem = GetHeightEnumValueFromMm(_minHumanHeight);

            SetActiveZoneSetupMode(_usingManualZoneSetup);

            ToggleExpertSettingsVisibility(false);
            // Items are added in Enum.GetValues order, so an enum's numeric value is also its item
            // index in ShowPeriod and CbPeriod_OnSelectionChanged.
            foreach (var p in Enum.GetValues(typeof(CounterResetPeriodType)))
            {
                var item = (CounterResetPeriodType) p;
                CbPeriod.Items.Add(item.GetLocalizedDescription());
            }

            DateTimeSelector1.DateTimeLocal = _zeroCountingTime.ToLocalTime();
            ShowPeriod(_resetPeriod);
            UseResetCheckBox.IsChecked = _useReset;
        }
        /// <summary>
        /// Builds the channel settings from the current field values. The segment points stay
        /// current through the point change handlers.
        /// </summary>
        public ChannelSpecificSettings GetSettings()
        {
            // Если настройки зоны вручную не используются, значит мы вернем null для зоны, 
            // чтобы в конфигурационном файле она не присутствовала.
            if (!_usingManualZoneSetup) _zone = null;

            return new ChannelSpecificSettings(
                _minHumanHeight,
                _linePoint1,
                _linePoint2,
                _zone);
        }
        public GeneralSettings GetGeneralSettings()
        {
            // Until OK is clicked, the reset time returned here is the value originally passed in.
            return new GeneralSettings(
                _zeroCountingTime,
                _resetPeriod,
                _useReset);
        }
        private void ShowPeriod(CounterResetPeriod period)
        {
            int index = (int)period.RpType;
            CbPeriod.SelectedIndex = index;
        }
        /// <summary>
        /// Получает значение из списка высот (в сантиметрах) по значению высоты в мм.
        /// Если числовое значение в мм не попадает в диапазон перечисления, возвращает 150 сант.
        /// </summary>
        /// <param name="humanHeightMm">Высота человека в мм.</param>
        /// <returns>Искомое перечисляемое значение.</returns>
        private static HumanHeightValues GetHeightEnumValueFromMm(double humanHeightMm)
        {
            // The cast applies to the millimetre value before the integer division, which
            // truncates to decimetres. The result is then turned into centimetres: 1730 mm gives
            // 17 and then 170.
            int dataValue = (int)humanHeightMm / 100 * 10;

            // Если значение попадает в рамки перечисления, вернем его как enum.
            if (typeof(HumanHeightValues).IsEnumDefined(dataValue))
                return (HumanHeightValues)dataValue;

            // В противном случае вернем значение по умолчанию.
            return HumanHeightValues.H150Cm;
        }
        private void SetActiveZoneSetupMode(bool usingManualMode)
        {
            if (usingManualMode)
                RbManualZoneSetup.IsChecked = true;
            else
                RbAutomaticZoneSetup.IsChecked = true;
        }
        private void ToggleExpertSettingsVisibility(bool setVisible)
        {
            if (setVisible)
            {
                // Shows the hide label with the expanded arrow and the expert tab. The else branch
                // reverses all four.
                LabelShowMiscSettings.Text = PCSettingsControl.HideMiscSettings;
                ExpanderArrow.Visibility    = Visibility.Visible;
                CollapsedArrow.Visibility   = Visibility.Collapsed;
                TabExpertSettings.Visibility      = Visibility.Visible;
            }
            else
            {
                LabelShowMiscSettings.Text  = PCSettingsControl.ShowMiscSettings;
                ExpanderArrow.Visibility    = Visibility.Collapsed;
                CollapsedArrow.Visibility   = Visibility.Visible;
                TabExpertSettings.Visibility      = Visibility.Collapsed;
            }
        }
        private void InitializeZoneEditor()
        {
            Binding bnd = new Binding
            {
                Path = new PropertyPath("ZonesList"),
                Source = this,
                Mode = BindingMode.TwoWay
            };
            // Two-way binding ties the editor's zone list to this window's ZonesList property.
            ZoneEditor.SetBinding(ZoneEditorBrush.ZoneListProperty, bnd);

            // Without a stored zone, a default ZoneBase(40, 30) is created so the editor always
            // has one zone to show.
            if (_zone == null) _zone = new ZoneBase(40, 30);
            // The collection holds the same _zone instance that GetSettings later returns.
            var zones = new ObservableCollection<ZoneBase> {_zone};
            ZoneEditor.Initialize(_channelId, zones);
        }
        private void CopyDataFromSettings(ChannelSpecificSettings settings)
        {
            _minHumanHeight = settings.MinHumanHeight;
            _linePoint1 = settings.LinePoint1;
            _linePoint2 = settings.LinePoint2;

            // Если в настройках существует зона...
            if (settings.Zone != null)
            {   // ...копируем ее координаты.
                // Builds a separate ZoneBase from the stored zone's Map instead of keeping the
                // settings' own object.
                _zone = new ZoneBase(settings.Zone.Map);
            }
            _usingManualZoneSetup = settings.UsingManualZoneSetup;
        }
        private void CopyDataFromGeneralSettings(GeneralSettings settings)
        {
            _zeroCountingTime = settings.ZeroCountingTime;
            _resetPeriod = settings.ResetPeriod;
            _useReset = settings.UseReset;
        }

        void Point1_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Keeps the field in step with the selector, including after SwapPoints.
            _linePoint1 = DrawingControl.SegmentSelector.Point1.GetPoint();
        }

        void Point2_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            _linePoint2 = DrawingControl.SegmentSelector.Point2.GetPoint();
        }
        private void Selector_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var box = sender as System.Windows.Controls.ComboBox;
            // Подразумевается, что мы всегда выбираем значения, поэтому не проверяем входные значения.
            if (box?.SelectedItem != null)
                _minHumanHeight = (short)((int)box.SelectedItem * 10);
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var helper = new WindowInteropHelper(this);
            var screen = System.Windows.Forms.Screen.FromHandle(helper.Handle);
            var workArea = screen.WorkingArea;

            // If the resized window runs past the right edge of its screen's work area, it is
            // centred horizontally. For example, a work area at Left 0 with Width 1920, a new
            // width of 1000 and Left 1200 gives 2200 > 1920, so Left becomes (1920 - 1000) / 2 =
            // 460.
            if (Left + e.NewSize.Width > workArea.Right)
            {
                Left = ((workArea.Width - e.NewSize.Width) / 2) + workArea.Left;
            }

            // The same check and centring are applied vertically against the bottom edge.
            if (Top + e.NewSize.Height > workArea.Bottom)
            {
                Top = ((workArea.Height - e.NewSize.Height) / 2) + workArea.Top;
            }
        }

        private void GroupBoxToggleMiscSettings_OnMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Expands the expert tab when it is collapsed and hides it otherwise.
            ToggleExpertSettingsVisibility(TabExpertSettings.Visibility == Visibility.Collapsed);
        }

        private void BtChangeDirection_OnClick(object sender, RoutedEventArgs e)
        {
            DrawingControl.SegmentSelector.SwapPoints();
        }

        private void ToggleButton_OnChecked(object sender, RoutedEventArgs e)
        {
            // Both zone-mode radio buttons share this handler. The flag it sets decides whether
            // GetSettings keeps the zone.
            if (sender.Equals(RbManualZoneSetup))
            {
                ZoneEditor.Visibility = Visibility.Visible;
                _usingManualZoneSetup = true;
            }
            else
            {
                // Hidden, unlike Collapsed, keeps the editor's layout space reserved.
                ZoneEditor.Visibility = Visibility.Hidden;
                _usingManualZoneSetup = false;
            }
        }

        private void CbPeriod_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The selected index is cast back to the enum, the inverse of ShowPeriod.
            _resetPeriod = new CounterResetPeriod((CounterResetPeriodType) CbPeriod.SelectedIndex);
        }

        private void UseResetCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            _useReset = true;
        }

        private void UseResetCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            _useReset = false;
        }


        private void BtOk_OnClick(object sender, RoutedEventArgs e)
        {
            // The picker holds local time. It is converted back to UTC to match how the field is
            // stored.
            _zeroCountingTime = DateTimeSelector1.DateTimeLocal.ToUniversalTime();
        }
    }
}
