/*
 * Server setup that registers ServerMessage in the server configuration and adds an installation
 * component limited to the client-only installation type.
 */
using System.Windows;
using Gardalor.Server;

public class ServerSetupHandler : InstallationHandlerBase
{
    public override void ConfigureDefaults(ServerConfig environment, OperationContext logger)
    {
        environment.Register<ServerMessage>();
    }

    public override void ConfigureInstallationType(InstallationTarget activator, OperationContext logger)
    {
        activator.AddComponent<InstallationComponent>(new InstallationTypeOption(InstallationTypes.ClientOnly));
    }

}
