using System;
using Gardalor;
using Gardalor.Configurator;

/// <summary>
/// Starts the configurator for the local server: signed in as the new system's administrator (no
/// password) while the server has no licence, else at its sign-in window for the local server.
/// </summary>
public class ExternalConfiguratorLauncher
{
    public bool TryStartConfigurator(int port, bool isPasswordEmpty)
    {
        try
        {
            AuthInfo admin = AuthInfo.GetDefault();
            var connection = new ServerConnection("127.0.0.1", port, isPasswordEmpty ? admin.UserName : string.Empty, admin.Password, UserType.program);
            if (isPasswordEmpty)
                StartConfiguratorHelper.LaunchConfigurator(connection, string.Empty);
            else
                System.Diagnostics.Process.Start(System.IO.Path.Combine(AppEnvironment.GetBaseDirectory(), FilePaths.ConfiguratorExecutableName),
                    "-server " + connection.ServerAddress + " -port " + port)?.Dispose();
            return true;
        }
        catch (Exception ex)
        {
            ErrorReporter.LogError(ex, "start the configurator");
            return false;
        }
    }
}
