/*
 * Obtains credentials from the current ones and the auth history, and saves the last used
 * credentials to that history.
 */
using Gardalor.GUI.Authentication;

namespace Configurator.ConnectToServer
{
    interface IAuthentificationGetter
    {
        ServerCredentials TryGetCredentials(ServerCredentials currentCredentials, AuthHistoryController authHistoryController);

        void SaveLastCredentials(AuthHistoryController authHistoryController);
    }
}
