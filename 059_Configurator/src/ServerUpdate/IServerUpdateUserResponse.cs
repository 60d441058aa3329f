namespace Configurator.ServerUpdate
{
    /// <summary>
    /// Defines how UI will communicate with user in case of update packages
    /// </summary>
    internal interface IServerUpdateUserResponse
    {
        /// <summary>
        /// Get user confirmation about server update/downgrade
        /// </summary>
        /// <param name="serverName">Server name</param>
        /// <param name="serverIp">Server ip</param>
        /// <param name="revertVersion">Update/revert version number</param>
        /// <returns>
        /// True if user approved version change; otherwise false.
        /// </returns>
        bool RevertConfirmation(string serverName, string serverIp, string revertVersion);
        /// <summary>
        /// Get user confirmation about closing application
        /// </summary>
        /// <returns>
        /// True if user want to continue updating; otherwise false.
        /// </returns>
        bool ClosingConfirmation();

        /// <summary>
        /// Fires when error occured when loading packet
        /// </summary>
        /// <param name="updatingErrorType">Error type</param>
        void LoadUpdatePacketErrorOccured(UnpackUpdatingError updatingErrorType);

        /// <summary>
        ///  Fires when server retrives update from current server update
        /// </summary>
        /// <param name="serverName">Server name</param>
        /// <param name="serverVersion">Server version</param>
        /// <param name="updateVersion">Update versions</param>
        bool InstallUpdateIfLowVersionConfirmation(string serverName, string serverVersion, string updateVersion);
        
        /// <param name="serverName">Server name</param>
        bool UpdateCurrentServerConfirmation(string serverName);
        
        /// <param name="serverName">Server name</param>
        bool RevertCurrentServerConfirmation(string serverName);

        /// <summary>
        /// Asks the user whether successfully updated to a lower version of the storage server.
        /// </summary>
        /// <returns>True if it was a downgrade.</returns>
        bool ReverStorageServerConfirmation();

        /// <param name="serverName">Server name</param>
        void DownloadUpdatePacketToServerErrorOccured(string serverName);

        /// <summary>
        /// Asks the user for an update package file path.
        /// </summary>
        string ChooseUpdatePacket();
    }
}
