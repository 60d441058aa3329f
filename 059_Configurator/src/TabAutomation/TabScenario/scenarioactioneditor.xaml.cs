/*
 * Builds the editor for one scenario action in code once a ScenarioActionEditorVm arrives as
 * DataContext. AddAction prepares the action and fills the conditions area with one row per stored
 * condition. It then appends group boxes for the target channels, the run limits and any
 * action-specific settings to StackPanelActions. Each condition row is made of combo boxes and a
 * value editor whose event handlers write straight into its ScenarioCondition, so the model is
 * edited in place with no separate save step. ConfigureConditionsTab then checks the event's
 * fields with ScenarioActionValidator and can show warnings and lock condition editing. Every
 * field loop reads EventAndActionDescriptionsProvider.Instance and skips the first
 * EventDescription.CommonFieldsCount fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Analysis;
using Gardalor.Archiving;
using Gardalor.Config;
using GUISDK.Helpers;
using Gardalor.Events;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Scenario;
using Configurator.TabAutomation.TabSchedule;
using GUISDK;
using GUISDK.Controls;
using GUISDK.Themes;
using Localization;
using Localization.Strings.Configurator;

namespace Configurator.TabAutomation.TabScenario {
    /// <summary>
    /// Interaction logic for ScenarioActionEditor.xaml
    /// </summary>
    public partial class ScenarioActionEditor : UserControl {
        /// <summary>
        /// Holds the last DataContext that was a ScenarioActionEditorVm and stays null until one
        /// arrives, which AddCondition_OnClick checks. AddAction reads
        /// _vm.ActionSettingsControlFactory, so this field must be assigned before AddAction runs.
        /// </summary>
        private ScenarioActionEditorVm _vm;

        public ScenarioActionEditor() {
            InitializeComponent();
            // The constructor builds none of the action-specific content; all of it is created
            // from this handler once a view model is set.
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // A null DataContext or one of another type leaves the control unchanged, and _vm
            // keeps its previous value.
            var dataContext = DataContext as ScenarioActionEditorVm;

            if (dataContext == null)
            {
                return;
            }

            // Assigned before AddAction because AddAction reads the settings control factory
            // through _vm.
            _vm = dataContext;

                // Everything the editor shows, and every model object its handlers write to, comes
                // from this one view model.
                AddAction(dataContext.EventId, dataContext.ActionName, dataContext.ScenarioAction, dataContext.SecChannel, dataContext.CommonConfig, dataContext.SecObjectId);
            }

        /// <summary>
        /// Decides whether the conditions group stays visible and whether warnings appear. It walks
        /// the event's own fields with the same filter as AddCondition. Any field with a GUI name
        /// that is neither xml nor datetime counts as usable for conditions. For tar fields it asks
        /// the validator, analyst GUID by analyst GUID, whether the security object or channel is
        /// configured for it. AddAction calls this after the condition rows exist, so the
        /// collapsing and disabling here also cover those rows.
        /// </summary>
        private void ConfigureConditionsTab(Guid eventId, ScenarioAction sAction, CommonConfig config, Guid secObjectId) {
            var hasConditionsParameters = false;

            var zoneUsed = false;

            // Looks up the channel that owns the action. When no channel is found, tar fields are
            // validated only in the secObjectId branch.
            var secChannel = config.ChannelsConfig.GetChannel(sAction.OwnerChannelId);

            var validator = new ScenarioActionValidator(config, secChannel);
            var warningForCondition = string.Empty;
            var warningForAction = string.Empty;
            // Starts true and only the tar loop changes it, so with no tar fields only the
            // event-level check below can trigger warnings. After the loop it holds the result
            // from the last tar field that was validated.
            var isSettingsCorrect = true;
            // The warning text written to warningForAction here can be replaced by the out
            // parameters of the validator calls inside the loop.
            var warningInEvent = validator.NeedToShowMessageEvent(eventId, out warningForAction);

            // Indices below CommonFieldsCount are the fields shared by every event and are never
            // offered for conditions.
            for (int fieldNum = EventDescription.CommonFieldsCount; fieldNum < EventAndActionDescriptionsProvider.Instance.EventDescriptions[eventId].FieldsDescription.Count; fieldNum++)
            {
                var fieldDescr = EventAndActionDescriptionsProvider.Instance.EventDescriptions[eventId].FieldsDescription[fieldNum];
                var fieldType = fieldDescr.Type;
                var fieldGuiName = fieldDescr.GUIName;

                if (string.IsNullOrEmpty(fieldGuiName))
                    continue;
                // Both xml and datetime are excluded here. AddAction excludes only xml, so an
                // event whose only own fields are datetime first makes the grid visible in
                // AddAction and then has it collapsed here.
                if (fieldType == ArchiveDbDataType.xml || fieldType == ArchiveDbDataType.datetime)
                    continue;

                // блок условий виден, если есть хоть одно поле, для которого можно настраивать условия
                hasConditionsParameters = true;

                if (fieldType == ArchiveDbDataType.tar)
                {
                    var useGuidDescriptionForVideoAnalystGuid = fieldDescr.GuidDescriptionForVideoAnalystGuid;
                    // The field's array is copied into a new List, so adding the description GUID
                    // below does not change the field description itself.
                    var forVideoAnalystGuids = new List<Guid>(fieldDescr.VideoAnalystIdWithGeneralZones);
                    if (useGuidDescriptionForVideoAnalystGuid != Guid.Empty)
                    {
                        forVideoAnalystGuids.Add(useGuidDescriptionForVideoAnalystGuid);
                    }

                    foreach (var targetGuid in forVideoAnalystGuids)
                    {
                        // A security object id takes precedence over the channel. Only this branch
                        // can mark the zone field as used, and it does so whatever the validation
                        // result.
                        if (secObjectId != Guid.Empty)
                        {
                            isSettingsCorrect =
                                validator.IsSettingsForSecObjectCorrect(secObjectId, targetGuid,
                                    out warningForCondition, out warningForAction);

                            if (fieldGuiName == MDZoneEditor.Zone)
                            {
                                zoneUsed = true;
                            }
                        }
                        else if (secChannel != null)
                        {
                            isSettingsCorrect =
                                validator.IsSettingsForSecChannelCorrect(targetGuid, out warningForCondition,
                                    out warningForAction);
                        }

                        // Stops at the first analyst GUID that validates. For example, with GUIDs
                        // [A, B], if A fails and B passes, the result is true and the warning
                        // strings come from the call for B.
                        if (isSettingsCorrect)
                        {
                            break;
                        }
                    }
                }
            }

            // установка предупреждений
            if (!isSettingsCorrect || warningInEvent)
            {
                // Besides filling the texts, SetWarningMessage also disables the conditions panel
                // and the Add button.
                SetWarningMessage(warningForCondition, warningForAction);
            }

            if (!hasConditionsParameters)
            {
                // This can hide a grid that AddAction made visible, because its filter also drops
                // datetime fields.
                ConditionsGrid.Visibility = Visibility.Collapsed;
                return;
            }

            // When the zone field was seen with a security object, conditions cannot be edited
            // here. Because this runs after SetWarningMessage, the condition warning is hidden
            // again while the action warning stays visible.
            if (zoneUsed)
            {
                WarningModuleNotConfiguredForConditions.Visibility = Visibility.Collapsed;
                CantAddConditionsHint.Visibility = Visibility.Visible;
                StackPanelConditions.IsEnabled = false;
                ButtonAdd.IsEnabled = false;
            }
        }

        /// <summary>
        /// Shows both warning texts and locks the conditions panel and the Add button. Nothing in
        /// this control enables them again.
        /// </summary>
        private void SetWarningMessage(string warningForCondition, string warningForAction) {
            WarningModuleNotConfiguredForConditions.Text = warningForCondition;
            WarningModuleNotConfiguredForActions.Text = warningForAction;
            WarningModuleNotConfiguredForConditions.Visibility = Visibility.Visible;
            WarningModuleNotConfiguredForActions.Visibility = Visibility.Visible;
                StackPanelConditions.IsEnabled = false;
                ButtonAdd.IsEnabled = false;
            }

        /// <summary>
        /// Builds one condition row: an attribute combo box, a comparison combo box, a value editor
        /// and a delete button, and appends it to StackPanelConditions. The attribute handler
        /// rebuilds the value editor and the comparison list for the chosen field and writes every
        /// change into sCondition. If no attribute qualifies, the method returns without adding a
        /// row, and the condition stays in sAction.Conditions if the caller had already put it
        /// there.
        /// </summary>
        private void AddCondition(Guid eventId, ScenarioAction sAction, ScenarioCondition sCondition, CommonConfig config) {
            var panel = new WrapPanel {
                Margin = new Thickness(13, 0, 0, 15)
            };

            var attrPanel = new StackPanel();
            var attrTextBox = new TextBlock {
                Text = ScenarioControl.EventAttribute,
                Style = StyleDictionary.TitleOfFieldTextBlockStyle
            };
            var attrComparisonTextBox = new TextBlock {
                Margin = new Thickness(8, 8, 0, 0),
                Text = ScenarioControl.Comparison,
                Style = StyleDictionary.TitleOfFieldTextBlockStyle
            };
            var attrBox = new ComboBox {
                Margin = new Thickness(0, 2, 0, 0),
                Style = StyleDictionary.ComboboxStyle,
                Width = 195,
                Height = 36
                };

            // Stays -1 when sCondition.FieldOrderNum matches no listed field, for example for a
            // new condition. The row then opens with no attribute selected.
            var selectedIndex = -1;
            // The fields every event has are always skipped; only the event type's own fields can
            // be used in conditions. The same rule holds in ConfigureConditionsTab and AddAction.
            for (int fieldNum = EventDescription.CommonFieldsCount; fieldNum < EventAndActionDescriptionsProvider.Instance.EventDescriptions[eventId].FieldsDescription.Count; fieldNum++)
            {
                var fieldDescription = EventAndActionDescriptionsProvider.Instance.EventDescriptions[eventId].FieldsDescription[fieldNum];
                var fieldType = fieldDescription.Type;
                var fieldGuiName = fieldDescription.GUIName;
                if (string.IsNullOrEmpty(fieldGuiName))
                    continue;
                if (fieldType == ArchiveDbDataType.xml || fieldType == ArchiveDbDataType.datetime)
                    continue;

                    // A tar field is listed only when zones exist for it. With a description GUID
                    // and a known owner channel, that analyst's zones must be non-empty. With no
                    // owner channel the field is kept without a check.
                    if (fieldType == ArchiveDbDataType.tar)
                {
                    if (fieldDescription.GuidDescriptionForVideoAnalystGuid != Guid.Empty)
                    {
                        if (sAction.OwnerChannelId != Guid.Empty)
                        {
                            var zonesList = config.GetVideoAnalystZones(sAction.OwnerChannelId, fieldDescription.GuidDescriptionForVideoAnalystGuid);
                            if (!zonesList.Any())
                            {
                                continue;
                            }
                        }
                    } else if (fieldDescription.VideoAnalystIdWithGeneralZones.Length != 0) {
                                // General zones are gathered across all listed analyst ids, and
                                // the field is dropped only when every one of them returns none.
                                var zonesList = new List<VideoAnalystZone>();
                                foreach (var videoAnalystGuid in fieldDescription.VideoAnalystIdWithGeneralZones) {
                            var zones = config.GetVideoAnalystGeneralZones(sAction.OwnerChannelId, videoAnalystGuid);
                            zonesList.AddRange(zones);
                        }

                        if (!zonesList.Any()) {
                            continue;
                        }
                    }
                }

                // Tag stores the absolute field index, which the selection handler reads back.
                // Skipped fields make it differ from the item position; for example, if only
                // fields 5 and 7 qualify, their items sit at positions 0 and 1 with tags 5 and 7.
                var addIndex = attrBox.Items.Add(new ComboBoxItem {
                       Content = fieldGuiName,
                       Tag = fieldNum
                });

                // Only remembered here. The index is applied at the end of the method, after the
                // handlers are attached, so the attribute handler also runs for the initial
                // selection.
                if (fieldNum == sCondition.FieldOrderNum)
                    selectedIndex = addIndex;
            }
            if (attrBox.Items.Count == 0)
                return;

            // Left empty here; the attribute handler fills it with the comparisons allowed for the
            // chosen field.
            var comboCompareBox = new ComboBox
            {
                Style = StyleDictionary.ComboboxStyle,
                Width = 195,
                Height = 36
            };
            var comparisonBoxPanel = new StackPanel();

            var valueSelectorPanel = new StackPanel();

            // A placeholder at Children[0]. Every editor swap below does RemoveAt(0) and then Add,
            // so valueSelectorPanel always holds exactly one child, and the Children[0] checks
            // depend on that.
            var defaultTextBox = new TextBox {
                Width = 195,
                Margin = new Thickness(0, 2, 0, 0),
                    Style = StyleDictionary.TextBoxStyle,
                    VerticalAlignment = VerticalAlignment.Center,
                Height = 36
                };
                valueSelectorPanel.Children.Add(defaultTextBox);
                // Remembers the TextChanged handler last attached to a reused TextBox so it can be
                // detached on a field switch. Without that, the old handler would keep writing
                // values parsed by the previous field's rules.
                TextChangedEventHandler currentTextHandler = null;

                // The handler serves two cases. When RemovedItems is empty it is the initial
                // selection, and the stored value is shown. When RemovedItems is not empty the
                // user switched attributes, and the editor is cleared while the model gets the
                // field's default.
                attrBox.SelectionChanged += (s, a) => {
                    // Ignores events that add no item, such as a cleared selection.
                    if (a.AddedItems == null || a.AddedItems.Count == 0) return;

                    // The Tag set when the item was added, holding the field's index within
                    // FieldsDescription.
                    var fieldNum = (int) ((ComboBoxItem) a.AddedItems[0]).Tag;
                    var eventDescription = EventAndActionDescriptionsProvider.Instance.EventDescriptions[eventId];
                    var fd = eventDescription.FieldsDescription[fieldNum];
                    var type = fd.Type;

                    // This fills a missing value, and on a switch of attribute replaces the value
                    // left over from the previously selected attribute with the new field's default.
                    if (sCondition.Value == null || (a.RemovedItems != null && a.RemovedItems.Count > 0))
                        sCondition.Value = fd.DefaultValue;

                    var useEnum = eventDescription.FieldsDescription[fieldNum].EnumDescription != null;
                    var boolValue = type == ArchiveDbDataType.bool_;

                    // A tar field is checked first, then an enum field, then plain types. The zone
                    // list is rebuilt with the same lookups used to filter the attribute list, and
                    // the stored value is the chosen zone's Id.
                    if (type == ArchiveDbDataType.tar)
                    {
                        var zonesList = new List<VideoAnalystZone>();
                        if (fd.GuidDescriptionForVideoAnalystGuid != Guid.Empty)
                        {
                            zonesList = config.GetVideoAnalystZones(sAction.OwnerChannelId, fd.GuidDescriptionForVideoAnalystGuid);
                        } else if (fd.VideoAnalystIdWithGeneralZones.Length != 0) {
                            foreach (var videoAnalystGuid in fd.VideoAnalystIdWithGeneralZones) {
                                var zones = config.GetVideoAnalystGeneralZones(sAction.OwnerChannelId, videoAnalystGuid);
                                zonesList.AddRange(zones);
                            }
                        }

                        // ConstructComboBox replaces whatever editor was shown with a combo box
                        // holding the zone objects themselves.
                        var valueBox = ConstructComboBox(valueSelectorPanel, zonesList);

                        if (a.RemovedItems == null || a.RemovedItems.Count == 0) {
                            if (sCondition.Value != null) {
                                foreach (var item in valueBox.Items) {
                                    var curItem = item as VideoAnalystZone;
                                    // The cast unboxes, so the stored value must be a boxed Guid
                                    // here. If no zone Id matches, nothing is selected.
                                    if (curItem != null && curItem.Id == (Guid)sCondition.Value) {
                                        valueBox.SelectedValue = item;
                                    }
                                }
                            } else {
                                valueBox.SelectedIndex = -1;
                            }
                        } else
                        {
                            valueBox.SelectedIndex = -1;
                        }

                        // Writes only when the selection is a zone, so clearing the selection
                        // keeps the last stored Id.
                        valueBox.SelectionChanged += (snd, args) =>
                        {
                            var value = valueBox.SelectedValue as VideoAnalystZone;

                            if (value != null)
                            {
                                sCondition.Value = value.Id;
                            }

                        };
                    }
                    else if (useEnum) {
                        // Список текстов зависит от локализации и поэтому создаётся заново при необходимости
                        var enums = EnumDescriptionUtils.GetEnumDescriptionsListFromType(eventDescription.FieldsDescription[fieldNum].EnumDescription,LocalizationManager.Instance);
                        var valueBox = ConstructComboBox(valueSelectorPanel, enums);

                        if (a.RemovedItems == null || a.RemovedItems.Count == 0) {
                            if (sCondition.Value != null) {
                                foreach (var item in valueBox.Items) {
                                    var curItem = item as EnumDescriptionWithIntValue;
                                    // The value must be a boxed int for this unboxing. The item
                                    // whose IntValue matches becomes the selection.
                                    if (curItem != null && curItem.IntValue == (int)sCondition.Value) {
                                        valueBox.SelectedValue = item;
                                    }
                                }
                            } else {
                                valueBox.SelectedIndex = -1;
                            }
                        } else {
                            valueBox.SelectedIndex = -1;
                        }

                        // Stores the enum's integer value, not the description object.
                        valueBox.SelectionChanged += (snd, args) => {
                            var value = valueBox.SelectedValue as EnumDescriptionWithIntValue;
                            if (value != null) {
                                sCondition.Value = value.IntValue;
                            }
                        };
                    }
                    else {
                        // These types share one TextBox editor and differ only in how text is
                        // parsed back into the model.
                        switch (type) {
                            case ArchiveDbDataType.txt:
                            case ArchiveDbDataType.wch:
                            case ArchiveDbDataType.int_:
                            case ArchiveDbDataType.integer:
                            case ArchiveDbDataType.dbl: {
                                TextBox valueBox;

                                // Reuses the current TextBox when it is already one, for example
                                // when switching from an int field to a dbl field. Otherwise it
                                // creates a new one in place of the previous editor.
                                if (valueSelectorPanel.Children[0] is TextBox != true)
                                {
                                    valueBox = new TextBox()
                                    {
                                        Width = 195,
                                        Height = 36,
                                        Margin = new Thickness(0, 2, 0, 0),
                                        Style = StyleDictionary.TextBoxStyle
                                    };
                                    valueSelectorPanel.Children.RemoveAt(0);
                                    valueSelectorPanel.Children.Add(valueBox);
                                }
                                else
                                {
                                    valueBox = valueSelectorPanel.Children[0] as TextBox;
                                    // Detaches the previous field's handler before a new one is
                                    // attached below.
                                    if (currentTextHandler != null)
                                        valueBox.TextChanged -= currentTextHandler;
                                }

                                if (type == ArchiveDbDataType.txt) {
                                    if (a.RemovedItems == null || a.RemovedItems.Count == 0) {
                                        if (sCondition.Value != null) {
                                            valueBox.Text = (sCondition.Value as string);
                                        } else {
                                            valueBox.Text = string.Empty;
                                        }
                                    } else {
                                        valueBox.Text = string.Empty;
                                    }

                                    // The assignment inside += records this lambda in
                                    // currentTextHandler so the next field switch can detach it.
                                    valueBox.TextChanged += currentTextHandler = (snd, args) => {
                                        sCondition.Value = valueBox.Text;
                                    };
                                } else if (type == ArchiveDbDataType.wch) {
                                    if (a.RemovedItems == null || a.RemovedItems.Count == 0) {
                                        if (sCondition.Value != null) {
                                            // A stored wch value may be either a string or a char
                                            // array; when `as string` yields null, the array is
                                            // turned into a string. Edits are always stored back
                                            // as string.
                                            valueBox.Text = (sCondition.Value as string) ?? new string((sCondition.Value as char[]));
                                        } else {
                                            valueBox.Text = string.Empty;
                                        }
                                    } else {
                                        valueBox.Text = string.Empty;
                                    }

                                    valueBox.TextChanged += currentTextHandler = (snd, args) => {
                                        sCondition.Value = valueBox.Text;
                                    };
                                } else if (type == ArchiveDbDataType.int_) {
                                    if (a.RemovedItems == null || a.RemovedItems.Count == 0) {
                                        if (sCondition.Value != null) {
                                            valueBox.Text = sCondition.Value.ToString();
                                        } else {
                                            valueBox.Text = string.Empty;
                                        }
                                    } else {
                                        valueBox.Text = string.Empty;
                                    }

                                    // Text that does not parse leaves the previous value. For
                                    // example "12a" or an empty box change nothing, so after a
                                    // switch the model keeps fd.DefaultValue until valid digits
                                    // are typed.
                                    valueBox.TextChanged += currentTextHandler = (snd, args) => {
                                        int value;
                                        if (int.TryParse(valueBox.Text, out value)) {
                                            sCondition.Value = value;
                                        }
                                    };
                                } else if (type == ArchiveDbDataType.integer) {
                                    if (a.RemovedItems == null || a.RemovedItems.Count == 0) {
                                        if (sCondition.Value != null) {
                                            valueBox.Text = sCondition.Value.ToString();
                                        } else {
                                            valueBox.Text = string.Empty;
                                        }
                                    } else {
                                        valueBox.Text = string.Empty;
                                    }

                                    // Values of this type are parsed and stored as long, unlike
                                    // int_ fields, which are stored as int.
                                    valueBox.TextChanged += currentTextHandler = (snd, args) => {
                                        long value;
                                        if (long.TryParse(valueBox.Text, out value)) {
                                            sCondition.Value = value;
                                        }
                                    };
                                } else if (type == ArchiveDbDataType.dbl) {
                                    if (a.RemovedItems == null || a.RemovedItems.Count == 0) {
                                        if (sCondition.Value != null) {
                                            valueBox.Text = sCondition.Value.ToString();
                                        } else {
                                            valueBox.Text = string.Empty;
                                        }
                                    } else {
                                        valueBox.Text = string.Empty;
                                    }

                                    // double.TryParse without a culture argument uses the current
                                    // culture, so the decimal separator follows the system
                                    // settings.
                                    valueBox.TextChanged += currentTextHandler = (snd, args) => {
                                        double value;
                                        if (double.TryParse(valueBox.Text, out value)) {
                                            sCondition.Value = value;
                                        }
                                    };
                                }

                                break;
                            }
                            // Only datetime and bool fields get an editor in this branch. For any
                            // other type the current editor is left as it is.
                            default: 
                                if (type == ArchiveDbDataType.datetime) {
                                    McDateTimePicker dtPicker;

                                    if (valueSelectorPanel.Children[0] is McDateTimePicker != true)
                                    {
                                        dtPicker = new McDateTimePicker()
                                        {
                                            Margin = new Thickness(0, 2, 0, 0),
                                            BorderThickness = new Thickness(1),
                                            BorderBrush = SystemColors.ControlDarkBrush
                                        };

                                        valueSelectorPanel.Children.RemoveAt(0);
                                        valueSelectorPanel.Children.Add(dtPicker);
                                    }
                                    else
                                    {
                                        dtPicker = valueSelectorPanel.Children[0] as McDateTimePicker;
                                    }

                                    
                                    if (a.RemovedItems == null || a.RemovedItems.Count == 0) {
                                        if (sCondition.Value != null) {
                                            // The model keeps UTC time, which is converted to
                                            // local time for display and back to UTC on every
                                            // change.
                                            dtPicker.Value = ((DateTime)sCondition.Value).ToLocalTime();
                                        } else {
                                            dtPicker.Value = DateTime.UtcNow;
                                        }
                                    } else {
                                        dtPicker.Value = DateTime.UtcNow;
                                    }

                                    dtPicker.ValueChanged += (snd, args) => {
                                        sCondition.Value = dtPicker.Value.Value.ToUniversalTime();
                                    };
                                } else if (boolValue) {
                                    // A bool field always gets a fresh combo box: index 0 means
                                    // false ("No") and index 1 means true ("Yes").
                                    var valueBox = new ComboBox() {
                                        Width = 195,
                                        Height = 36,
                                        Margin = new Thickness(0, 2, 0, 0),
                                        Style = StyleDictionary.ComboboxStyle
                                    };

                                    valueBox.Items.Add(ScenarioControl.NoValue);
                                    valueBox.Items.Add(ScenarioControl.YesValue);

                                    valueSelectorPanel.Children.RemoveAt(0);
                                    valueSelectorPanel.Children.Add(valueBox);

                                    if (a.RemovedItems == null || a.RemovedItems.Count == 0) {
                                        if (sCondition.Value != null) {
                                            var value = (bool)sCondition.Value;
                                            valueBox.SelectedIndex = value ? 1 : 0;
                                        } else {
                                            valueBox.SelectedIndex = -1;
                                        }
                                    } else {
                                        valueBox.SelectedIndex = -1;
                                    }

                                    valueBox.SelectionChanged += (snd, args) =>
                                    {
                                        sCondition.Value = (valueBox.SelectedIndex == 0) ? false : true;
                                    };
                                }

                                break;
                        }
                    }

                    // A field limited to exact equality hides the comparison selector and forces
                    // Equal, so a comparison left from the previous attribute cannot survive.
                    if (!fd.OnlyExactEqualityComparer)
                    {
                        comboCompareBox.Visibility = Visibility.Visible;
                        attrComparisonTextBox.Visibility = Visibility.Visible;
                    } else
                    {
                        comboCompareBox.Visibility = Visibility.Collapsed;
                        attrComparisonTextBox.Visibility = Visibility.Collapsed;
                        sCondition.Comparison = ScenarioConditionComparison.Equal;
                    }

                    // The list is rebuilt on each attribute switch from the provider's comparisons
                    // for this field. The selection follows sCondition.Comparison; if no item
                    // matches, nothing is selected and the stored comparison is left unchanged.
                    comboCompareBox.Items.Clear();
                    foreach (ScenarioConditionComparison scenarioConditionComparison in new ScenarioConditionComparisonProvider()
                        .GetAvailableComparisonsForCondition(fd))
                    {
                        // Comparisons without a localized item come back as null and are left out
                        // of the list.
                        var comboBoxItem = GetComboBoxItemForScenarioComparison(scenarioConditionComparison);
                        if (comboBoxItem == null)
                        {
                            continue;
                        }

                        // The enum value in Tag is what the comparison handler reads back into the
                        // model.
                        comboBoxItem.Tag = scenarioConditionComparison;
                        var i = comboCompareBox.Items.Add(comboBoxItem);

                        if (sCondition.Comparison == scenarioConditionComparison)
                        {
                            comboCompareBox.SelectedIndex = i;
                        }
                    }

                    // Written last, after the value and comparison have been updated for the new
                    // field.
                    sCondition.FieldOrderNum = fieldNum;
                };

                // Attached before the initial attribute selection is applied, so selecting the
                // stored comparison fires this handler, which writes the same value back.
                comboCompareBox.SelectionChanged += (s, a) => {
                    if (a.AddedItems == null || a.AddedItems.Count == 0) return;

                    var selectedItem = a.AddedItems[0] as ComboBoxItem;
                    sCondition.Comparison = (ScenarioConditionComparison) selectedItem.Tag;
                };

                attrPanel.Children.Add(attrTextBox);
                attrPanel.Children.Add(attrBox);

                panel.Children.Add(attrPanel);
                attrPanel.Margin = new Thickness(8, 0, 0, 0);

                comboCompareBox.Margin = new Thickness(8, 2, 0, 0);
                comparisonBoxPanel.Children.Add(attrComparisonTextBox);
                comparisonBoxPanel.Children.Add(comboCompareBox);

                panel.Children.Add(comparisonBoxPanel);

                var valuePanel = new StackPanel {
                    Margin = new Thickness(8, 0, 0, 0)
                };
                var valueTextBox = new TextBlock {
                    Text = ScenarioControl.Value,
                    Style = StyleDictionary.TitleOfFieldTextBlockStyle
                };
                valuePanel.Children.Add(valueTextBox);
                valuePanel.Children.Add(valueSelectorPanel);

                panel.Children.Add(valuePanel);

                var deleteButton = new BigButtonWithImage
                {
                    Style = StyleDictionary.BlueButtonImageStyle,
                    Width = 30,
                    Padding = new Thickness(0),
                    Height = 30,
                    VerticalAlignment = VerticalAlignment.Bottom,
                    Margin = new Thickness(10, 0, 0, 3),
                    ToolTip = ScenarioControl.DeleteConditionHint,
                    PathImage = PathIconDictionary.GetTemplateByName("Basket20Px")
                };

                // Removes the condition from the model and its row from the panel, then refreshes
                // the count in the header.
                deleteButton.Click += (s, a) =>
                {
                    sAction.Conditions.Remove(sCondition);
                    StackPanelConditions.Children.Remove(panel);
                    UpdateConditionsHeader(sAction);
                };

                panel.Children.Add(deleteButton);

                // The row is added to the panel first, and then the saved selection is applied.
                // That fires the attribute handler to build the value editor and the comparisons.
                // When selectedIndex is -1 the handler does not run, and the row keeps the
                // placeholder TextBox and an empty comparison list until an attribute is picked.
                StackPanelConditions.Children.Add(panel);
                attrBox.SelectedIndex = selectedIndex;
            }

        /// <summary>
        /// Shows the condition count next to the localized title; with 3 conditions the header
        /// reads "&lt;Conditions&gt; (3)". Every add and delete calls it.
        /// </summary>
        private void UpdateConditionsHeader(ScenarioAction sa) {
            ConditionsGrid.Header = string.Format("{0} ({1})", ScenarioControl.Conditions, sa.Conditions.Count);
        }

        /// <summary>
        /// Builds the whole action editor in a fixed order: action preparation, conditions, target
        /// channels, run limits and then action-specific settings. Each group is appended to
        /// StackPanelActions in that order, so the order of the calls sets the on-screen layout.
        /// </summary>
        private void AddAction(Guid eventId, string actionName, ScenarioAction sa, SecChannel secChannel, CommonConfig config, Guid secObjectId) {
            // Dependency injection and initialization with a host for the channel happen only when
            // a channel is known.
            if (secChannel != null)
            {
                FieldDependenciesInjectorProvider.GetDependenciesInjector().InjectDependencies(sa.Action);
                sa.Action.Initialize(ActionHostFactory.Create(secChannel.Id));
            }

            var actionPanel = new WrapPanel();
            var textBox = new Label {
                Content = actionName
            };

            actionPanel.Children.Add(textBox);
            // The mobile push panel is visible only for MobilePushServiceAction.
            StackPanelByMobilePush.Visibility = sa.Action is MobilePushServiceAction ? Visibility.Visible : Visibility.Collapsed;
            // The conditions area is considered only when the event has fields beyond the shared
            // ones.
            if (EventAndActionDescriptionsProvider.Instance.EventDescriptions[eventId].FieldsDescription.Count > EventDescription.CommonFieldsCount) {
                var conditionalEnabled = false;
                var skipCount = 0;
                // Counts off the first CommonFieldsCount entries in enumeration order, just as the
                // index loops in the other methods start at CommonFieldsCount.
                foreach (var fd in EventAndActionDescriptionsProvider.Instance.EventDescriptions[eventId].FieldsDescription.Values)
                {
                    if (skipCount++ < EventDescription.CommonFieldsCount)
                    {
                        continue;
                    }

                    // Only xml is excluded here. ConfigureConditionsTab also excludes datetime and
                    // may collapse the grid again.
                    if (string.IsNullOrEmpty(fd.GUIName)
                        || fd.Type == ArchiveDbDataType.xml
                            )
                    {
                        continue;
                    }

                    conditionalEnabled = true;
                    break;
                }

                if (conditionalEnabled) {
                    ConditionsGrid.Visibility = Visibility.Visible;
                    // Adds one row per stored condition, in list order, before the header count is
                    // set.
                    foreach (var sc in sa.Conditions) {
                        AddCondition(eventId, sa, sc, config);
                    }
                    UpdateConditionsHeader(sa);
                }

                // Runs after the rows exist, so any warnings and locked controls it sets apply to
                // them too.
                ConfigureConditionsTab(eventId, sa, config, secObjectId);
            }

            // The target channel selector appears only for actions that depend on a channel.
            if (!sa.Action.IsChannelIndependent) {
                AddRunOnCamerasGroupBox(sa, secChannel, config);
            }

            // A pause action gets no repeat interval and no run-limits group.
            if (sa.Action is PauseAction) {
                sa.RepeatIntervalMs = 0;
            } else {
                AddRepeatGroupBox(sa);
            }

            // Relies on _vm having been set in OnDataContextChanged before this call.
            var actionSettingsGuiControlProvider = new ActionSettingsGuiControlProvider(_vm.ActionSettingsControlFactory);

            var actionSettingsControl = actionSettingsGuiControlProvider.GetGuiControlForAction(sa.Action);

            // The special settings group is added only when the provider returns a control for
            // this action type.
            if (actionSettingsControl != null)
            {
                var specialSettingsPanel = CreateGroupContainer(ScenarioControl.SpecialSettings, false);
                    specialSettingsPanel.Children.Add(actionSettingsControl);
                    StackPanelActions.Children.Add(specialSettingsPanel);
                }
            }

        /// <summary>
        /// Adds the run-limits group: a checkbox with a schedule button and a repeat interval in
        /// seconds. It edits scenarioAction.Restrictions.Schedule and
        /// scenarioAction.RepeatIntervalMs directly.
        /// </summary>
        private void AddRepeatGroupBox(ScenarioAction scenarioAction)
        {
            var inBoxPanel = CreateGroupContainer(ScenarioControl.RunLimits, false);

            var cbRepeatStackPanel = new StackPanel {
                Margin = new Thickness(0, 3, 0, 0),
                    Orientation = Orientation.Horizontal
                };

            // IsChecked is set in the initializer before the Checked handler is attached, so
            // showing an existing schedule does not replace it with the default one.
            var cbRepeat = new CheckBox()
            {
                Margin = new Thickness(0, 0, 0, 0),
                Content = ScenarioControl.LimitRunByTime,
                IsChecked = scenarioAction.Restrictions.Schedule != null,
                Style = StyleDictionary.CheckBoxStyleForConfigurator
            };

            // Unchecking discards the schedule, so checking again builds a new default instead of
            // restoring the old one.
            cbRepeat.Unchecked += (s, a) =>
            {
                scenarioAction.Restrictions.Schedule = null;
            };

            cbRepeat.Checked += (s, a) =>
            {
                // The default schedule makes every day of the week one active span split into
                // selector.Cnt equal intervals from StandartDay, where 1440 is the number of
                // minutes in a day. If Cnt were 4, each day would get 0–360, 360–720, 720–1080 and
                // 1080–1440 minutes.
                var startTime = DayIntervals.StandartDay;
                var selector = new DayActiveIntervalSelector();
                var newSchedule = new WeekIntervals
                {
                    IsAllDaysOfWeekEqual = false
                };
                for (var dow = 0; dow < 7; dow++)
                    for (int intervalNum = selector.Cnt, i = 0; i < intervalNum; i++)
                        newSchedule.GetDay(dow).
                            AddInterval(startTime.AddMinutes(1440d * i / intervalNum),
                                startTime.AddMinutes(1440d * (i + 1) / intervalNum),
                                SelectedStatus.Active);

                scenarioAction.Restrictions.Schedule = newSchedule;
            };

            var btnRepeat = new BigButtonWithImage
            {
                Margin = new Thickness(5, 2, 5, 2),
                HorizontalAlignment = HorizontalAlignment.Left,
                Style = (Style)FindResource("BlueButtonImageStyle"),
                PathImage = PathIconDictionary.GetTemplateByName("Settings24Px")
            };

            btnRepeat.Click += (s, a) =>
            {
                // The schedule control is disposed when the dialog closes, whatever the result.
                using (var schedule = new ScenarioSchedule())
                {
                    // Makes the dialog as wide as the primary screen minus 80, and only when that
                    // is positive.
                    var width = SystemParameters.PrimaryScreenWidth - 80;
                    if (width > 0)
                        schedule.Width = width;
                    schedule.Initialize(scenarioAction.Restrictions.Schedule);
                    var dialogCaption = ScenarioControl.RunLimitationBySchedule;
                    Window dialog = new DialogWindow(this, dialogCaption, schedule) { SizeToContent = SizeToContent.WidthAndHeight, ResizeMode = ResizeMode.NoResize };
                    // ShowDialog returns a nullable bool, and only an explicit true stores the
                    // edited schedule. Cancelling or closing keeps the previous one.
                    var acceptResult = dialog.ShowDialog();
                    if (acceptResult == true)
                        scenarioAction.Restrictions.Schedule = schedule.ResultSheduleWeekIntervals;
                }
            };

            // A one-way binding keeps the schedule button enabled only while the checkbox is
            // checked.
            var raCondBinding = new System.Windows.Data.Binding
            {
                Path = new PropertyPath("IsChecked"),
                Source = cbRepeat,
                Mode = BindingMode.OneWay
            };

            btnRepeat.SetBinding(IsEnabledProperty, raCondBinding);

            cbRepeatStackPanel.Children.Add(cbRepeat);
            cbRepeatStackPanel.Children.Add(btnRepeat);
            inBoxPanel.Children.Add(cbRepeatStackPanel);

            var repeatIntervalTb = new TextBlock
            {
                Text = ScenarioControl.RunInterval,
                Margin = new Thickness(0),
                VerticalAlignment = VerticalAlignment.Center,
                Style = StyleDictionary.BodyTextTextBlockStyle
            };

            var secTb = new TextBlock
            {
                Text = ScenarioControl.RunIntervalSeconds,
                Margin = new Thickness(5, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
                Style = StyleDictionary.MainTextBlockStyle
            };

            // Shows whole seconds by integer division, so 2500 ms shows "2" and 1 ms shows "0".
            var input = new TextBox
            {
                Text = (scenarioAction.RepeatIntervalMs/1000).ToString(),
                VerticalAlignment = VerticalAlignment.Center,
                Style = StyleDictionary.TextBoxStyle,
                Height = StyleDictionary.ConfiguratorComponentsHeight,
                Margin = new Thickness(5, 0, 0, 0),
                    Width = 60
                };

                // Text that does not parse leaves the interval unchanged. "0" stores 1 ms instead
                // of 0, and "3" stores 3000 ms.
                input.TextChanged += (s, e) => {

                    int res;

                    if (int.TryParse(input.Text, out res)) {
                        if (res == 0) {
                            scenarioAction.RepeatIntervalMs = 1;
                        }
                        else {
                        scenarioAction.RepeatIntervalMs = res * 1000;

                            if (scenarioAction.RepeatIntervalMs == 0)
                        {
                            scenarioAction.RepeatIntervalMs = 5000; // заглушка на случай некорректного ввода значения интервала
                            }
                        }
                    }
                };

                var repeatStackPanel = new StackPanel
                {
                    Orientation = Orientation.Horizontal,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                repeatStackPanel.Children.Add(repeatIntervalTb);
                repeatStackPanel.Children.Add(input);
                repeatStackPanel.Children.Add(secTb);
                inBoxPanel.Children.Add(repeatStackPanel);

                StackPanelActions.Children.Add(inBoxPanel);
            }

        /// <summary>
        /// Returns a panel holding an optional separator and then a bold title, and callers append
        /// their content after it. Every caller here passes false, so the title is Children[0],
        /// which the index used by RemoveTree relies on.
        /// </summary>
        private StackPanel CreateGroupContainer(string text, bool useSeparator = true)
        {
            var tb = new TextBlock
            {
                Style = StyleDictionary.BodyTextTextBlockStyle,
                FontWeight = FontWeights.Bold,
                Text = text,
                Margin = new Thickness(0, 0, 0, 10)
            };

            var separator = new Separator
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Background = StyleDictionary.LightBrush
            };

            var sp = new StackPanel
            {
                Margin = new Thickness(20, 15, 10, 5)
            };
            
            if (useSeparator)
                sp.Children.Add(separator);

            sp.Children.Add(tb);
            return sp;
        }

        /// <summary>
        /// Adds the target channel group. Its selector has three fixed items: index 0 for the
        /// current channel, 1 for all channels and 2 for chosen channels. Together they map onto
        /// sa.ChannelIdList and sa.UseBroadcast. The chosen-channels option shows a checkable tree
        /// below the selector.
        /// </summary>
        private void AddRunOnCamerasGroupBox(ScenarioAction sa, SecChannel secChannel, CommonConfig config)
        {
            var inBoxPanel = CreateGroupContainer(ScenarioControl.RunInChannels, false);
            var chselector = new ComboBox
            {
                Style = StyleDictionary.ComboboxStyle,
                Margin = new Thickness(0, 5, 10, 5),
                Width = 300,
                Height = StyleDictionary.ConfiguratorComponentsHeight
            };

            var chslStackPanel = new StackPanel {
                Orientation = Orientation.Horizontal
            };  
            var kk = new StackPanel();
            var txt = new TextBlock {
                Text = ScenarioControl.ActionForCameras,
                Style = StyleDictionary.HintTextBlockStyle
            };
            kk.Children.Add(txt);
            kk.Children.Add(chslStackPanel);
            inBoxPanel.Children.Add(kk);


            // Prefixes the channel's name unless its Id is Guid.Empty.
            var text = new TextBlock
            {
                Text = secChannel.Id == Guid.Empty
                    ? ScenarioControl.InCurrentChannel
                    : $"{secChannel.Name} {ScenarioControl.InCurrentChannel}",
                    Style = StyleDictionary.MainTextBlockStyle
                };

            // The first item is at index 0, so the check below sets the same index that is already
            // selected.
            var ind = chselector.Items.Add(text.Text);
            chselector.SelectedIndex = 0;
            if (sa.ChannelIdList.Count == 1 && sa.ChannelIdList[0] == secChannel.Id)
                    chselector.SelectedIndex = ind;

                text = new TextBlock
                {
                    Text = ScenarioControl.InAllChannels,
                    Style = StyleDictionary.MainTextBlockStyle
                };
                ind = chselector.Items.Add(text.Text);
                // A broadcast action opens with "all channels" selected.
                if (sa.UseBroadcast)
                    chselector.SelectedIndex = ind;

                text = new TextBlock
                {
                    Text = ScenarioControl.InCustomChannels,
                    Style = StyleDictionary.MainTextBlockStyle
                };

                // ind now holds 2, the custom item's index, which the check at the end of the
                // method uses.
                ind = chselector.Items.Add(text.Text);

                var helpButton = new HelpButton()
                {
                    HelpText = ScenarioControl.OnlyChannelsAttachedToThisServerHelpNoteText,
                    Margin = new Thickness(0, 0, 0, 0),
                    VerticalAlignment = VerticalAlignment.Center,
                    Visibility = Visibility.Collapsed
                };

                chslStackPanel.Children.Add(chselector);
                chslStackPanel.Children.Add(helpButton);

                // A missing server gives Guid.Empty, which below means the channel tree is not
                // limited to one server.
                var ownerServer = config.GetServerByChannel(sa.OwnerChannelId);
                var ownerServerId = ownerServer?.Id ?? Guid.Empty;
                var serversCount = config.ServersCount;

                // The note about server-attached channels appears only on multi-server setups when
                // the current-channel option is not selected.
                if ((chselector.SelectedIndex > 0) && (serversCount > 1))
                {
                    helpButton.Visibility = Visibility.Visible;
                }

                // Attached before the custom option is selected at the end of the method, so that
                // selection builds the tree through this handler.
                chselector.SelectionChanged += (snd, args) =>
                {
                    var selIndex = chselector.SelectedIndex;
                    switch (selIndex)
                    {
                        case 0: //Current channel
                            // The list is replaced by the single current channel id.
                            sa.ChannelIdList.Clear();
                            sa.ChannelIdList.Add(secChannel.Id);
                            sa.UseBroadcast = false;
                            RemoveTree(inBoxPanel);
                            if (serversCount > 1)
                            {
                                helpButton.Visibility = Visibility.Collapsed;
                            }
                            break;
                        case 1: // All channels
                            // The list is emptied and broadcast is turned on.
                            sa.ChannelIdList.Clear();
                            sa.UseBroadcast = true;
                            RemoveTree(inBoxPanel);
                            if (serversCount > 1)
                            {
                                helpButton.Visibility = Visibility.Visible;
                            }
                            break;
                        default: // Selected channels
                            // ChannelIdList is kept, so switching from the current channel starts
                            // with that channel already checked in the tree.
                            sa.UseBroadcast = false;
                            var tree = new ExtendedTree
                            {
                                Height = 300,
                                VerticalAlignment = VerticalAlignment.Top,
                                HorizontalAlignment = HorizontalAlignment.Stretch,
                                Margin = new Thickness(0, 0, 5, 5)
                            };

                            // Allows channels on the owner's server, or every channel with a known
                            // server when the owner's server is unknown.
                            var allowedChannels = new List<Guid>();
                            foreach (var secChannelId in config.ChannelsConfig.SecChannels)
                            {
                                var secChannelServer = config.GetServerByChannel(secChannelId.Id);

                                var secChannelServerId = secChannelServer?.Id;
                                if (secChannelServerId != null && 
                                    (ownerServerId == secChannelServerId.Value || ownerServerId == Guid.Empty))
                                {
                                    allowedChannels.Add(secChannelId.Id);
                                }
                            }

                            var builder = new CheckableChannelTreeBuilder();

                            // Builds the tree with only the allowed channels, then checks those
                            // already in ChannelIdList.
                            builder.BuildChannelsTree(tree, config.ChannelsConfig.RootSecObject, allowedChannels);
                            builder.SetCheckedChannelsByGuid(sa.ChannelIdList);
                            // Only channel nodes update the model. The Contains check keeps the
                            // list free of duplicates and removes an id only when it is present.
                            builder.CheckedStateChanged += (model) =>
                            {
                                if (model.TreeItemType != TreeItemType.Channel)
                                    return;

                                var guid = model.Description.Id;

                                var hasThisChannel = sa.ChannelIdList.Contains(guid);
                                if (model.IsChecked == true && !hasThisChannel)
                                    sa.ChannelIdList.Add(guid);
                                else if (model.IsChecked == false && hasThisChannel)
                                    sa.ChannelIdList.Remove(guid);
                            };
                            // The tree becomes Children[2] of inBoxPanel, after the title and the
                            // selector panel, which is the position RemoveTree removes.
                            inBoxPanel.Children.Add(tree);

                            if (serversCount > 1)
                            {
                                helpButton.Visibility = Visibility.Visible;
                            }

                            break;
                    }
                };

                // Chooses the custom option when broadcast is off and the list holds several
                // channels or one that is not the current channel. For example, [X] with X
                // different from secChannel.Id selects index 2, which fires the handler and builds
                // the tree. An empty list leaves index 0, which was set before the handler
                // existed, so the model is not touched.
                if (!sa.UseBroadcast)
                {
                    if (sa.ChannelIdList.Count > 1 ||
                       (sa.ChannelIdList.Count == 1 && sa.ChannelIdList[0] != secChannel.Id))
                    {
                        chselector.SelectedIndex = ind;
                    }
                }

                StackPanelActions.Children.Add(inBoxPanel);

            }

        /// <summary>
        /// Removes the element at index 2 only when it is an ExtendedTree, so switching to the
        /// current-channel or all-channels option removes the tree.
        /// </summary>
        private static void RemoveTree(StackPanel inBoxPanel) {
            if (inBoxPanel.Children.Count > 2) {
                var tmp = inBoxPanel.Children[2] as ExtendedTree;
                if (tmp != null) {
                    inBoxPanel.Children.Remove(tmp);
                }
            }
        }

        /// <summary>
        /// Maps a comparison to a combo item with its localized text. Values not handled by the
        /// switch give null, which the caller skips.
        /// </summary>
        private ComboBoxItem GetComboBoxItemForScenarioComparison(ScenarioConditionComparison scenarioConditionComparison)
        {
            switch (scenarioConditionComparison)
            {
                case ScenarioConditionComparison.Smaller:
                    return new ComboBoxItem {Content = ScenarioControl.ComparisonSmaller};
                case ScenarioConditionComparison.SmallerOrEqual:
                    return new ComboBoxItem {Content = ScenarioControl.ComparisonSmallerOrEqual};
                case ScenarioConditionComparison.Equal:
                    return new ComboBoxItem {Content = ScenarioControl.ComparisonEqual};
                case ScenarioConditionComparison.BiggerOrEqual:
                    return new ComboBoxItem { Content = ScenarioControl.ComparsionBiggerOrEqual };
                case ScenarioConditionComparison.Bigger:
                    return new ComboBoxItem {Content = ScenarioControl.ComparisonBigger};
                case ScenarioConditionComparison.NotEqual:
                    return new ComboBoxItem {Content = ScenarioControl.ComparisonNotEqual};
                case ScenarioConditionComparison.Like:
                    return new ComboBoxItem { Content = ScenarioControl.ComparisonLike };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Fills a new combo box with the objects themselves and puts it in place of the single
        /// editor in valueSelectorPanel. The selection handlers cast SelectedValue back to those
        /// types. A List&lt;VideoAnalystZone&gt; can be passed here because IEnumerable&lt;T&gt; is
        /// covariant for reference types.
        /// </summary>
        private ComboBox ConstructComboBox(StackPanel valueSelectorPanel, IEnumerable<object> objectsForInsertingInComboBox)
        {
            var combobox = new ComboBox
            {
                Width = 195,
                Margin = new Thickness(0, 2, 0, 0),
                Style = StyleDictionary.ComboboxStyle,
                Height = 36
            };

            foreach (var enumWithIntValue in objectsForInsertingInComboBox)
            {
                combobox.Items.Add(enumWithIntValue);
            }

            valueSelectorPanel.Children.RemoveAt(0);
            valueSelectorPanel.Children.Add(combobox);
            return combobox;
        }

        /// <summary>
        /// Does nothing until a view model is set. The new condition is added to the model before
        /// its row is built. If AddCondition finds no attribute to offer, the condition stays in
        /// the list with no row, and the header still counts it.
        /// </summary>
        private void AddCondition_OnClick(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                return;
            }

            var sc = new ScenarioCondition();

            _vm.ScenarioAction.Conditions.Add(sc);
            AddCondition(_vm.EventId, _vm.ScenarioAction, sc, _vm.CommonConfig);
            UpdateConditionsHeader(_vm.ScenarioAction);
        }
    }
}
