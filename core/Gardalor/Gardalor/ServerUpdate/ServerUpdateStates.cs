namespace Gardalor.ServerUpdate
{
    /// <summary>
    /// Where a server is in being updated. The screens name the states in two ways (the server's
    /// and the status texts'); the names of one state share its value.
    /// </summary>
    public enum ServerUpdateStates
    {
        /// <summary>Nothing known yet; waiting for the server.</summary>
        Unknown,
        NotDownloaded = Unknown,
        /// <summary>The server may take an update package.</summary>
        Ready,
        WaitReboot = Ready,
        /// <summary>An update package is being sent to the server.</summary>
        UpdateDownloading,
        Downloading = UpdateDownloading,
        UploadingPacket = UpdateDownloading,
        /// <summary>The server holds the package and may install it.</summary>
        IsReadyForUpdate,
        ReadyToInstall = IsReadyForUpdate,
        Installing,
        UploadingPacketToUpdater = Installing,
        /// <summary>The server returns to the version before the update.</summary>
        Rolling,
        Reverting = Rolling,
        ReverkingPacketInstall = Rolling,
        /// <summary>The server can't be updated from here.</summary>
        NeedManualUpdate
    }
}
