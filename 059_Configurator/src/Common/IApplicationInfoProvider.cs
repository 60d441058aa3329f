/*
 * Queries about how the application was started and what is running, plus starting the client.
 */
namespace Configurator.Common
{
    interface IApplicationInfoProvider
    {
        bool IsRunFromStandalone();

        bool IsClientLaunched();

        bool IsStandaloneLaunched();

        void StartClient();

        bool IsRunFromStandaloneAndClientOrStandaloneLaunched();
    }
}
