/*
 * Result codes for connecting to a server and to its storage.
 */
namespace Configurator.ConnectToServer
{
    enum ServerConnectionStatus
    {
        /// <summary>
        /// Unknown is 0 here, but in StorageConnectionStatus it is 7. So
        /// default(ServerConnectionStatus) is Unknown, while default(StorageConnectionStatus) is
        /// Success.
        /// </summary>
        Unknown = 0,
        Success = 1,
        IncorrectLicence = 2,
        ServerConnectionError = 3,
        BlockedServer = 4,
        DifferentProductTypes = 5,
        ConfigurationWrongVersion = 6,
        WrongUserNameOrPassword = 7,
        UntrustedSslCertificate = 8
    }

    enum StorageConnectionStatus
    {
        Success = 0,
        EhkIsCorrupted = 1,
        StorageIncorrectLicence = 2,
        StorageIsLost = 3,
        WrongUserOrPassword = 4,
        NoAccessToConfigure = 5,
        UserIsBlocked = 6,
        Unknown = 7
    }
}
