using System;
using System.Windows;
using Texts = Localization.Strings.GUISDK.UserInteractiveService;

namespace GUISDK
{
    /// <summary>
    /// The program's own dialogs: message boxes over its main window, titled with the window's title
    /// unless a caption is given; a question is answered with yes or no.
    /// </summary>
    public class UserInteractiveService : IUserInteractiveService
    {
        public void ShowInfo(string message)
        {
            MessageBox.Show(message, Caption(null), MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public void ShowError(string message)
        {
            MessageBox.Show(message, Caption(null), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public bool GetUserConfirmation(string message)
        {
            return GetUserConfirmation(message, null);
        }

        public bool GetUserConfirmation(string message, string caption)
        {
            return MessageBox.Show(message, Caption(caption), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        public bool CanMakeServerMain(string serverUrl)
        {
            return GetUserConfirmation(Lines(Texts.MakeTheServerTheMainServer, serverUrl));
        }

        public bool CanCloseWithoutSavingConfig()
        {
            return GetUserConfirmation(Texts.CloseWithoutSavingTheConfig);
        }

        public bool CanDeleteElement()
        {
            return GetUserConfirmation(Texts.DeleteTheSelectedElement);
        }

        public bool CanSaveWithSomeUnavaliablePortsForCamera()
        {
            return GetUserConfirmation(Texts.SaveWithSomeUnavailablePorts);
        }

        public bool CanTurnOffSyncDeviceArchiveAndMc()
        {
            return GetUserConfirmation(Texts.TurnOffDeviceArchiveSynchronization);
        }

        public bool CanDeleteTask(string taskName)
        {
            return GetUserConfirmation(Lines(Texts.DeleteTheTask, taskName));
        }

        public bool CanDeleteAction(string actionName)
        {
            return GetUserConfirmation(Lines(Texts.DeleteTheAction, actionName));
        }

        public bool CanCloseAfterConfigApplyingIsDone()
        {
            return GetUserConfirmation(Texts.CloseTheConfiguratorAndOpenTheClient);
        }

        public bool CanDetachChannelFromServer(string channelName, string serverType)
        {
            return GetUserConfirmation(Lines(Texts.DetachTheChannelFromTheServer, channelName, serverType));
        }

        public bool CanDetachServerWithChannels(int channelsCount, int reservedChannelsCount, int replicationChannelsCount)
        {
            return GetUserConfirmation(Lines(Texts.DetachTheServerWithItsChannels,
                Texts.Channels + ": " + channelsCount,
                Texts.ReservedChannels + ": " + reservedChannelsCount,
                Texts.ReplicatedChannels + ": " + replicationChannelsCount));
        }

        public bool CanDetachServerWithNetworkLicense()
        {
            return GetUserConfirmation(Texts.DetachTheServerWithANetworkLicence);
        }

        public bool CanDetachServerWithUnsavedState()
        {
            return GetUserConfirmation(Texts.DetachTheServerWithChangesNotSaved);
        }

        public bool CanDetachServerWhenDetachedServerUnavailable()
        {
            return GetUserConfirmation(Texts.DetachTheServerThatIsUnavailable);
        }

        public bool CanDistributeCamerasBetweenServersAutomatically()
        {
            return GetUserConfirmation(Texts.DistributeTheCamerasBetweenTheServersAutomatically);
        }

        public bool CanDistributeCamerasBetweenReservedServersAutomatically()
        {
            return GetUserConfirmation(Texts.DistributeTheCamerasBetweenTheReservingServersAutomatically);
        }

        public bool CanDoOperationRequiringRestart()
        {
            return GetUserConfirmation(Texts.TheServerRestartsAfterThisOperationContinue);
        }

        public bool CanOpenServerSettingsWithoutSavingFullConfig()
        {
            return GetUserConfirmation(Texts.OpenTheServerSettingsWithoutSavingTheConfig);
        }

        public bool CanRemoveUser(string userName)
        {
            return GetUserConfirmation(Lines(Texts.DeleteTheUser, userName));
        }

        public bool CanRemoveUserGroup(string groupName, bool containsUsers, bool isBotServiceIntegrationActive, bool containsUnionUsers)
        {
            return GetUserConfirmation(Lines(Texts.DeleteTheGroup, groupName,
                containsUsers ? Texts.TheGroupHasUsers : null,
                isBotServiceIntegrationActive ? Texts.TheGroupsUsersLoseTheMessengerBot : null,
                containsUnionUsers ? Texts.TheGroupHasUnionUsers : null));
        }

        private static string Caption(string caption)
        {
            return caption ?? Application.Current?.MainWindow?.Title ?? string.Empty;
        }

        private static string Lines(params string[] lines)
        {
            return string.Join(Environment.NewLine, Array.FindAll(lines, line => !string.IsNullOrEmpty(line)));
        }
    }
}
