using System.Diagnostics;
using System.IO;

namespace Gardalor.Configurator
{
/// <summary>Starts the configurator (Configurator.exe beside the shell) signed in to the connection's server.</summary>
public static class StartConfiguratorHelper
{
    public static void LaunchConfigurator(ServerConnection connection, string additionalCommandLineArgs)
    {
        var arguments = string.Format("-server {0} -port {1} -user \"{2}\" -password \"{3}\" {4}", connection.ServerAddress, connection.Port,
            connection.GetUser().UserName, connection.GetUser().Password, additionalCommandLineArgs);
        using (Process.Start(new ProcessStartInfo(Path.Combine(AppEnvironment.GetBaseDirectory(), FilePaths.ConfiguratorExecutableName), arguments.TrimEnd())))
        {
        }
    }
}
}
