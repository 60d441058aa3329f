/*
 * Binds a sensor or relay on a plan to a channel through a modal dialog. The code-behind limits
 * the number box to numeric characters, and blocks typing once the box holds two or more
 * characters. ShowAdjustingDialog fills the controls from its ref arguments and shows the dialog.
 * When the user confirms with a channel checked, it writes the name, number and channel back and
 * returns true; otherwise it returns false.
 */
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.Controls;
using GUISDK.Helpers;
using Configurator.TabPlans;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using BinderStrings = Localization.Strings.Configurator.SensorOrRelayToCameraBinder;
 
namespace Configurator.Plans
{
    /// <summary>
    /// Логика взаимодействия для SensorOrRelayToCameraBinder.xaml
    /// </summary>
    public partial class SensorOrRelayToCameraBinder
    {
        public SensorOrRelayToCameraBinder()
        {
            InitializeComponent();
        }

        private bool AreAllValidNumericChars(string str)
        {
            // Uses char.IsNumber, which also accepts non-ASCII numeric characters, and returns
            // true for an empty string.
            return str.All(char.IsNumber);
        }

        private void NumberSelectorBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Once the box holds two or more characters, further typing is refused even if a
            // selection would be replaced. Example: with "12" in the box, typing "3" is ignored.
            if (NumberSelectorBox.Text.Length > 1)
            {
                e.Handled = true;
                return;
            }

            e.Handled = !AreAllValidNumericChars(e.Text);
        }
    }

    internal static class SensorOrRelayToCameraBinderHelper
    {
        public static bool ShowAdjustingDialog(Visual owner, ChannelsConfig chConf, ElementTypeToAdjust elementTypeToAdjust, ref string name, ref Guid channeldId, ref int value)
        {
            if (string.IsNullOrEmpty(name))
            {
                // A missing name gets the default label for the element type before the dialog
                // opens.
                name = elementTypeToAdjust == ElementTypeToAdjust.Sensor ? BinderStrings.NewSensor : BinderStrings.NewRelay;
            }

            var binder = new SensorOrRelayToCameraBinder
            {
                NameTextBox = {  Text = name },
                NumberSelectorBox = { Text = value.ToString(CultureInfo.InvariantCulture)},
                ChannelSelectionLabel = { Content = elementTypeToAdjust == ElementTypeToAdjust.Sensor ? BinderStrings.SensorChannelToBind : BinderStrings.RelayChannelToBind },
                ValueLabel = { Content = elementTypeToAdjust == ElementTypeToAdjust.Sensor ? BinderStrings.AlarmInputNumber : BinderStrings.AlarmOutputNumber }
            };
            // Lambdas cannot capture ref parameters, so the current channel id is copied to a
            // local first.
            var channelIdLocal = channeldId;
            // The first predicate returns the channel's IsIOProcessingOn flag; the second is true
            // only for the channel currently bound.
            binder.ChannelsTree.Initialize(chConf, chGuid => chConf.GetChannel(chGuid).IsIOProcessingOn, chGuid => chGuid == channelIdLocal, Guid.Empty);

            var content = new SelectActionTemplate
            {
                Title = elementTypeToAdjust == ElementTypeToAdjust.Sensor ? BinderStrings.BindingSensorToChannel : BinderStrings.BindingRelayToChannel,
                TemplateContent = binder,
            };

            var actionWin = new DialogWindow
            {
                MinWidth = 400,
                MinHeight = 400,
                Width = 600,
                Height = 400,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                SizeToContent = SizeToContent.Manual,
                ResizeMode = ResizeMode.CanResize,
                ShowInTaskbar = false,
                Owner = AncestorHelper.FindAncestor<Window>(owner),
                IsCancelButtonVisible = true,
            };

            // The dialog takes the main window's title only when both the application and its main
            // window exist.
            if (Application.Current != null && Application.Current.MainWindow != null)
            {
                actionWin.Title = Application.Current.MainWindow.Title;
            }
            actionWin.Background = content.Background;
            actionWin.AddWindowContent(content);

            if (actionWin.ShowDialog() == true)
            {
                var selChannels = binder.ChannelsTree.GetCheckedSecChannelGuids();
                if (selChannels.Count == 0)
                {
                    // Не выбран канал
                    McMessageBox.Show(owner, 
                        elementTypeToAdjust == ElementTypeToAdjust.Sensor 
                            ? BinderStrings.SensorChannelNotFoundErrorText 
                            : BinderStrings.RelayChannelNotFoundErrorText,
                        BinderStrings.ChannelNotFoundErrorCaption
                        );
                    // Returns without changing value or channeldId, though name may already hold
                    // the default set at the start.
                    return false;
                }

                int curValue;
                // A number that cannot be parsed, such as an empty box, becomes 0; "07" becomes 7.
                value = !int.TryParse(binder.NumberSelectorBox.Text, out curValue) ? 0: curValue;
                name = binder.NameTextBox.Text;
                // Only the first checked channel is used.
                channeldId = selChannels[0];
                return true;
            }

            // On cancel, only a name defaulted at the start differs from what the caller passed.
            return false;
        }
    }
}
