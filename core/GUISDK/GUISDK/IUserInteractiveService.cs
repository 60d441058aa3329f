namespace GUISDK
{
    /// <summary>Tells the user something or asks a yes/no question, in the program's own dialogs.</summary>
    public interface IUserInteractiveService
    {
        void ShowInfo(string message);

        /// <summary>Asks the user a yes/no question (caption null: the program's); true for yes.</summary>
        bool GetUserConfirmation(string message, string caption);

        /// <summary>Asks whether the server at the URL should become the main server (the one holding the config storage).</summary>
        bool CanMakeServerMain(string serverUrl);

        /// <summary>Asks whether the program may close and drop the changes not applied.</summary>
        bool CanCloseWithoutSavingConfig();

        /// <summary>Asks whether the selected element may be deleted.</summary>
        bool CanDeleteElement();

        /// <summary>Whether to keep a camera's network ports although some of them don't answer.</summary>
        bool CanSaveWithSomeUnavaliablePortsForCamera();

        /// <summary>Whether to stop synchronising the device's archive with the server's.</summary>
        bool CanTurnOffSyncDeviceArchiveAndMc();

        /// <summary>Asks whether the task (a scenario) with this name may be deleted.</summary>
        bool CanDeleteTask(string taskName);

        /// <summary>Asks whether the action with this name may be deleted.</summary>
        bool CanDeleteAction(string actionName);

        void ShowError(string message);

        bool GetUserConfirmation(string message);

        /// <summary>Whether the user closes the configurator and opens the client once the config is applied.</summary>
        bool CanCloseAfterConfigApplyingIsDone();

        /// <summary>serverType names the kind of binding (main, reserving, ...) the channel loses.</summary>
        bool CanDetachChannelFromServer(string channelName, string serverType);

        bool CanDetachServerWithChannels(int channelsCount, int reservedChannelsCount, int replicationChannelsCount);

        bool CanDetachServerWithNetworkLicense();

        bool CanDetachServerWithUnsavedState();

        bool CanDetachServerWhenDetachedServerUnavailable();

        bool CanDistributeCamerasBetweenServersAutomatically();

        bool CanDistributeCamerasBetweenReservedServersAutomatically();

        /// <summary>Whether the user accepts an operation after which the server restarts.</summary>
        bool CanDoOperationRequiringRestart();

        /// <summary>Whether the user opens a server's settings while the edited config isn't saved.</summary>
        bool CanOpenServerSettingsWithoutSavingFullConfig();

        /// <summary>Asks whether the user with this name may be deleted.</summary>
        bool CanRemoveUser(string userName);

        /// <summary>Asks whether the group may be deleted, telling what it still holds (users, bot users, union users).</summary>
        bool CanRemoveUserGroup(string groupName, bool containsUsers, bool isBotServiceIntegrationActive, bool containsUnionUsers);
    }
}
