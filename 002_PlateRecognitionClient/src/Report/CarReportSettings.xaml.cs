using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Gardalor;
using AutoVPRSPlugin;
using GUISDK;
using GUISDK.Helpers;
using PlateRecognition.Client.Common;
using PlateRecognition.Common;

namespace PlateRecognition.Client.Report
{
    /// <summary>
    /// Логика взаимодействия для CarReportSettings.xaml
    /// </summary>
    internal partial class CarReportSettings : UserControl
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public CarReportSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The channel tree is bound only when the new data context is a CarReportSettingsVm. Any
        /// other value, including null, leaves the tree as it was. Each time a new view model is
        /// assigned, it fills the same tree again.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext is CarReportSettingsVm viewModel)
                viewModel.InitializeChannelTree(ChannelsTree);
        }
    }

    /// <summary>
    ///     <see cref="BaseViewModel" />.
    ///     Модель представления плитки карточки анализа (информации о распознанном автомобильном номере).
    /// </summary>
    internal class CarReportRecordVm : BaseViewModel, IScrollableListViewItem, IComparable
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="ev">Запись результата распознавания (или другого распознавания типа detect&amp;recognize).</param>
        /// <param name="channelId">Идентификатор канала, с которого получена информация о записи результата распознавания.</param>
        /// <param name="nullableRecord"> Информация о номерном знаке в формате базы данных. </param>
        /// <param name="pluginToolSet">Набор инструментов плагинов.</param>
        public CarReportRecordVm(PlateRecognizedEvent ev, Guid channelId,
            CarRecord nullableRecord, IPluginClientToolSet pluginToolSet, bool isAlarm)
        {
            // Every value is copied from the event, the record and the tool set once, here in the
            // constructor. Nothing later refreshes them, so the tile keeps showing the values it
            // was built with.
            IsAlarm = isAlarm;
            DateTime = ev.EventTime;
            // A null record is a valid input and means the plate has no card in the car database.
            // In that case the owner, groups, model, colour and additional info all stay null, and
            // the tooltip leaves those lines out.
            HasInCarDatabase = nullableRecord != null;
            // The edit icon is disabled from the client rights as they stand when the tile is
            // created. Rights that change later do not affect tiles that already exist.
            IsEditCatalogDisabled = !pluginToolSet.PluginClientRights
                .CanAccessEditingAnalystPluginsInClient;

            // Кэширование "динамических" данных
            ChannelId = channelId;

            // This fixed plugin id is passed to the event-name conversion below, not the channel
            // id. The name it produces is never stored.
            var autoVprsPluginId = new Guid("C9D6D086-C965-4CF8-AEF6-85B3894E3A4A");
            //IToStringConverter
            var toStringConverter = pluginToolSet.ToStringConverter;

            // The boolean result of each conversion is ignored. If the channel name conversion
            // fails, ChannelName takes whatever the out value holds.
            toStringConverter.TryConvertToEventName(autoVprsPluginId, out string channelEventIdStr);
            toStringConverter.TryConvertToChannelName(channelId, out string channelNameStr);

            if (nullableRecord != null)
            {
                // Each group contributes one colour, in the order the groups are listed. A record
                // with no groups still produces a brush, built from an empty colour list.
                List<Color> colors = nullableRecord.Groups.Select(group =>
                {
                    return group.Color.GetColorFromInt();
                }).ToList();

                //Одну или несколько цветных полос для записи
                GroupsBrush = colors.GetBrushFromColor();
                CarModel = nullableRecord.CarModel;
                CarColor = nullableRecord.CarColor;
                AdditionalInfo = nullableRecord.AdditionalInfo;

                //ФИО
                CarOwner = nullableRecord.CarOwnerSecondName + " " + nullableRecord.CarOwnerFirstName +
                           " " + nullableRecord.CarOwnerThirdName;
                //Все группы записи в одну строку
                var groupsStr = string.Empty;
                // The group names are joined with ", " and no separator before the first. Groups
                // "Staff" and "Guests" give "Staff, Guests". With no groups the result is an empty
                // string, which the tooltip skips.
                foreach (var group in nullableRecord.Groups)
                {
                    // A group with an empty name adds no separator while the string is still
                    // empty. So leading empty names vanish, but empty names after the first real
                    // one still add ", ".
                    if (!string.IsNullOrEmpty(groupsStr))
                        groupsStr += ", ";
                    groupsStr += group.Name;
                }
                GroupsStr = groupsStr;
            }

            // Both plate forms are kept. PlateStr holds the raw text, which is what CompareTo
            // orders by. PlateStrWithSpaces is only for display.
            var plateStrWithSpaces = PlateNumberHelper.GetFormattedPlateString(ev.PlateText, ev.PlateTextFormat);
            //Установка номера c пробелами
            PlateStrWithSpaces = plateStrWithSpaces;
            //Установка обычного номера номера
            PlateStr = ev.PlateText;

            // Unrecognized-plate events are still turned into tiles; this flag marks them.
            IsRecognized = !ev.IsUnrecognizedPlateEvent;

            Direction = ev.Direction;
            ChannelName = channelNameStr;
        }

        /// <summary>
        ///     Дата и время, хранящиеся в БД вне зависимости от временной зоны
        /// </summary>
        public System.DateTime DateTime { get; }

        /// <summary>
        ///     Дата и время в локальной временной зоне
        /// </summary>
        public System.DateTime DateTimeLocal =>
            DateTime.ToLocalTime();

        /// <summary>
        ///     Возвращает и задает уникальный идентификатор канала, с которой распознана запись.
        /// </summary>
        public System.Guid ChannelId
        {
            get => NotifyPropertyGet(() => ChannelId);
            set => NotifyPropertySet(() => ChannelId, value);
        }

        /// <summary>
        ///     Возвращает и задает номерной знак.
        /// </summary>
        public string PlateStr
        {
            get => NotifyPropertyGet(() => PlateStr);
            set => NotifyPropertySet(() => PlateStr, value);
        }

        /// <summary>
        ///     Возвращает и задает номерной знак со знаками-разделителями.
        /// </summary>
        public string PlateStrWithSpaces
        {
            get => NotifyPropertyGet(() => PlateStrWithSpaces);
            set => NotifyPropertySet(() => PlateStrWithSpaces, value);
        }

        /// <summary>
        ///     Возвращает и задает объект окрашивания полос с групами.
        /// </summary>
        public System.Windows.Media.DrawingBrush GroupsBrush
        {
            get => NotifyPropertyGet(() => GroupsBrush);
            set => NotifyPropertySet(() => GroupsBrush, value);
        }

        /// <summary>
        ///     Возвращает и задает признак наличия карточки авто
        /// </summary>
        public bool HasInCarDatabase
        {
            get => NotifyPropertyGet(() => HasInCarDatabase);
            set => NotifyPropertySet(() => HasInCarDatabase, value);
        }

        /// <summary>
        ///     Признак блокировки иконки анализата
        /// </summary>
        public bool IsEditCatalogDisabled
        {
            get => NotifyPropertyGet(() => IsEditCatalogDisabled);
            set => NotifyPropertySet(() => IsEditCatalogDisabled, value);
        }

        /// <summary>
        ///     Возвращает и задает направление движения.
        /// </summary>
        public int Direction
        {
            get => NotifyPropertyGet(() => Direction);
            set => NotifyPropertySet(() => Direction, value);
        }

        /// <summary>
        ///     Модель ТС
        /// </summary>
        public string CarModel
        {
            get => NotifyPropertyGet(() => CarModel);
            set => NotifyPropertySet(() => CarModel, value);
        }

        /// <summary>
        ///     Цвет ТС
        /// </summary>
        public string CarColor
        {
            get => NotifyPropertyGet(() => CarColor);
            set => NotifyPropertySet(() => CarColor, value);
        }

        /// <summary>
        ///     Доп. информация
        /// </summary>
        public string AdditionalInfo
        {
            get => NotifyPropertyGet(() => AdditionalInfo);
            set => NotifyPropertySet(() => AdditionalInfo, value);
        }

        /// <summary>
        ///     Фамилия имя отчество владельца ТС
        /// </summary>
        public string CarOwner
        {
            get => NotifyPropertyGet(() => CarOwner);
            set => NotifyPropertySet(() => CarOwner, value);
        }

        /// <summary>
        ///     Группы для отображения в строку
        /// </summary>
        public string GroupsStr
        {
            get => NotifyPropertyGet(() => GroupsStr);
            set => NotifyPropertySet(() => GroupsStr, value);
        }

        /// <summary>
        ///     Название канала, на котором произошло распознавание
        /// </summary>
        public string ChannelName
        {
            get => NotifyPropertyGet(() => ChannelName);
            set => NotifyPropertySet(() => ChannelName, value);
        }

        /// <summary>
        ///     Комманда для двойного клика мышки по номеру
        /// </summary>
        public ICommand DoubleClickCommand
        {
            get => NotifyPropertyGet(() => DoubleClickCommand);
            set => NotifyPropertySet(() => DoubleClickCommand, value);
        }

        /// <summary>
        ///     Событие тревоги
        /// </summary>
        public bool IsAlarm
        {
            get => NotifyPropertyGet(() => IsAlarm);
            set => NotifyPropertySet(() => IsAlarm, value);
        }

        /// <summary>
        ///     Событие распознанного номера
        /// </summary>
        public bool IsRecognized
        {
            get => NotifyPropertyGet(() => IsRecognized);
            set => NotifyPropertySet(() => IsRecognized, value);
        }

        /// <summary>
        ///     Текст для тултипа
        /// </summary>
        public string TooltipText
        {
            get
            {
                // Each tooltip section is a localized caption, a newline and a tab-indented value.
                // Optional sections appear only when their value is non-empty. Direction is always
                // the last line.
                var tooltip = string.Format("{0}:\n\t{1}", Strings.AutoVPRSPlugin.Reports.DateTime, DateTimeLocal);
                if (IsAlarm)
                    tooltip = tooltip + "\n" + Strings.AutoVPRSPlugin.Reports.AlarmTooltip;
                if (!string.IsNullOrEmpty(CarOwner))
                    tooltip = tooltip + "\n" + Strings.AutoVPRSPlugin.Reports.FullName + ":\n\t" + CarOwner;
                if (!string.IsNullOrEmpty(GroupsStr))
                    tooltip = tooltip + "\n" + Strings.AutoVPRSPlugin.Reports.Groups + ":\n\t" + GroupsStr;
                if (!string.IsNullOrEmpty(CarModel))
                    tooltip = tooltip + "\n" + Strings.AutoVPRSPlugin.Reports.Model + ":\n\t" + CarModel;
                if (!string.IsNullOrEmpty(CarColor))
                    tooltip = tooltip + "\n" + Strings.AutoVPRSPlugin.Reports.Color + ":\n\t" + CarColor;
                if (!string.IsNullOrEmpty(AdditionalInfo))
                    tooltip = tooltip + "\n" + Strings.AutoVPRSPlugin.Reports.AdditionalINfo + ":\n\t" + AdditionalInfo;
                tooltip = tooltip + "\n" + Strings.AutoVPRSPlugin.Reports.Direction + ":\n\t" + CarUtils.GetDirectionStr(Direction);
                return tooltip;
            }
            set => NotifyPropertySet(() => TooltipText, value);
        }

        /// <summary>
        /// <see cref="IScrollableListViewItem.Equals(IScrollableListViewItem)"/>
        /// </summary>
        /// <param name="newScrollableListViewItem">Новый элемент окна поиска автомобилей, получаемых сервером.</param>
        public bool Equals(IScrollableListViewItem newScrollableListViewItem)
        {
            // Two tiles are treated as the same event when their stored time and channel match.
            // The plate text is not compared, so two plates on one channel at the same instant
            // count as equal. An item of any other type is never equal.
            var newItem = newScrollableListViewItem as CarReportRecordVm;

            return newItem != null
                ? DateTime == newItem.DateTime && ChannelId == newItem.ChannelId
                : false;
        }

        public int CompareTo(object obj)
        {
            var newItem = obj as IScrollableListViewItem;
            if (newItem != null)
            {
                // The primary order is the stored event time, ascending. Within the same time,
                // tiles are ordered by raw plate text using ordinal, case-sensitive comparison.
                var firstCompareByDate = DateTime.CompareTo(newItem.DateTime);
                if (firstCompareByDate != 0)
                    return firstCompareByDate;

                var secondCompareByPlateStr = string.Compare(PlateStr, (newItem as CarReportRecordVm).PlateStr, StringComparison.Ordinal);

                return secondCompareByPlateStr;
            }

            // A non-item, including null, always sorts before this tile.
            return -1;
        }
    }
}
