/*
 * Code-behind of the update control that implements IServerUpdateUserResponse: each method turns a
 * request from the update view model into a confirmation dialog, an error message or a file
 * dialog, filling localized texts with server names, addresses and versions. Initialize must
 * supply the IUserInteractiveService before any method that shows a message is called, because
 * those methods use the field without a null check.
 */
using System;
using System.CodeDom.Compiler;
using Configurator.ServerUpdate;
using GUISDK;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Configurator.ServerUpdate
{
    using Strings = Localization.Strings.Configurator.ServerUpdate;

    /// <summary>
    /// Interaction logic for ServersUpdateControl.xaml
    /// </summary>
    internal partial class ServersUpdateControl : UserControl, IServerUpdateUserResponse
    {
        #region Private Fields

        /// <summary>
        /// Set only through Initialize; it stays null until then.
        /// </summary>
        private IUserInteractiveService _userInteractiveService;

        #endregion
        #region Constructors

        public ServersUpdateControl()
        {
            InitializeComponent();
        }

        #endregion

        public void Initialize(IUserInteractiveService userInteractiveService)
        {
            _userInteractiveService = userInteractiveService;
        }

        #region Implementation of IServerUpdateUserResponse

        public bool RevertConfirmation(string serverName, string serverIp, string revertVersion)
        {
            // The format items are filled in order with server name, address and revert version.
            return _userInteractiveService.GetUserConfirmation(
                string.Format(Strings.RevertWarningText, serverName, serverIp, revertVersion), Strings.RevertWarningTitle);
        }

        public bool InstallUpdateIfLowVersionConfirmation(string serverName, string serverVersion, string updateVersion)
        {
            return _userInteractiveService.GetUserConfirmation(
                string.Format(Strings.DowngradeInfoText, serverName, serverVersion, updateVersion), Strings.DowngradeInfoTitle);
        }

        public void LoadUpdatePacketErrorOccured(UnpackUpdatingError updatingErrorType)
        {
            // NoError means there is nothing to report, so no message is shown.
            if (updatingErrorType == UnpackUpdatingError.NoError)
            {
                return;
            }
            string message;
            switch (updatingErrorType)
            {
                case UnpackUpdatingError.IncorrectCommonInstaller:
                    message = Strings.LoadPacketIncorrectInstaller;
                    break;
                case UnpackUpdatingError.IncorrectProductType:
                    message = Strings.LoadPacketIncorrectType;
                    break;
                case UnpackUpdatingError.UnknownError:
                    message = Strings.LoadPacketError;
                    break;
                default:
                    // An enum value outside the three handled errors throws instead of showing a
                    // message.
                    throw new ArgumentOutOfRangeException();
            }
            _userInteractiveService.ShowError(message);
        }

        public bool UpdateCurrentServerConfirmation(string serverName)
        {
            return _userInteractiveService.GetUserConfirmation(
                string.Format(Strings.UpdateCurrentServerInfo, serverName), Strings.DowngradeInfoTitle);
        }

        public bool RevertCurrentServerConfirmation(string serverName)
        {
            return _userInteractiveService.GetUserConfirmation(
                string.Format(Strings.RevertCurrentServerInfo, serverName), Strings.RevertWarningTitle);
        }

        public bool ReverStorageServerConfirmation()
        {
            // Shown with a null title.
            return _userInteractiveService.GetUserConfirmation(Strings.RevertStorageServerConfirmation, null);
        }

        public void DownloadUpdatePacketToServerErrorOccured(string serverName)
        {
            var message = string.Format(Strings.DownloadPacketError, serverName);
            _userInteractiveService.ShowError(message);
        }

        public string ChooseUpdatePacket()
        {
            // Limits the choice to .exe files.
            var openFileDialog = new OpenFileDialog { DefaultExt = "*.exe", Filter = "*.exe|*.exe" };
            var dialogResult = openFileDialog.ShowDialog();
            // ShowDialog returns a nullable bool; only an explicit false becomes the empty string
            // that the view model treats as cancel.
            if (dialogResult == false)
            {
                return string.Empty;
            }

            return openFileDialog.FileName;
        }

        public bool ClosingConfirmation()
        {
            // The result is returned unchanged to OnClosing, where false keeps the window open.
            return _userInteractiveService.GetUserConfirmation(Strings.CloseWindowText, Strings.CloseWindowTitle);
        }
        #endregion
    }
}
