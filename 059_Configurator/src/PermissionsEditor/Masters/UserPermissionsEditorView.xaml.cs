/*
 * Code-behind of the user permissions editor that runs the change-password dialog. ChangePassword
 * binds a ChangeUserPassword control to a ChangeUserPasswordVm with a PasswordValidator, hosts it
 * in a fixed-size modal window owned by the active window, and wires the view model's events to
 * close that window. A confirmed password is written as plain text into the parent
 * UserPermissionsEditorVm.
 */
using System.Windows;
using System.Windows.Controls;
using GUISDK.Controls;
using GUISDK.Styles;
using Gardalor.GUI;
using Configurator.SettingsValidator;
using PermissionsEditorStrings = Localization.Strings.Configurator.PermissionsEditor;

namespace Configurator.TabPermissions.Masters
{
    public partial class UserPermissionsEditorView: UserControl
    {
        public UserPermissionsEditorView()
        {
            InitializeComponent();
        }

        private void ChangePassword(object sender, RoutedEventArgs e)
        {
            ChangeUserPassword changeUserPassword = new ChangeUserPassword();
            ChangeUserPasswordVm vm = new ChangeUserPasswordVm(new PasswordValidator(), PermissionsEditorStrings.ChangePasswordAction);

            changeUserPassword.DataContext = vm;
            McStyledWindow wnd = new McStyledWindow
            {
                Width = 520,
                Height = 250,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Content = changeUserPassword,
                Title = PermissionsEditorStrings.ChangePasswordAction,
                Owner = GUIcommon.FindActiveWindow()
            };
            
            // Cancel only closes the window and leaves the parent's password unchanged.
            vm.OnClosed += () =>
            {
                wnd.Close();
            };

            vm.NewPasswordNoHash += s =>
            {
                // If the DataContext isn't a UserPermissionsEditorVm, the password is dropped but
                // the window still closes.
                UserPermissionsEditorVm parent = DataContext as UserPermissionsEditorVm;
                
                if (parent != null)
                {
                    parent.UserPasswordNoHash = s;
                }
                
                wnd.Close();
            };

            wnd.SetValue(WindowStyleDependencyObject.MinimizeEnabledProperty, false);
            // Blocks until the window is closed, for example by either handler above.
            wnd.ShowDialog();
        }
    }
}
