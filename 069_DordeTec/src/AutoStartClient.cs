/*
 * Starts the client automatically from command-line credentials. The constructor checks that every
 * connection value is present and builds a ServerConnection. AutoStartAsync then polls the server
 * until it answers or time runs out, and on success hands the connection to ClientLauncher.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.GUI;
using Common;
using Localization;
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading.Tasks;

public class AutoStartClient
{
    #region Поля и свойства

    private readonly bool _canAutoStart;

    private readonly ServerConnection _serverConnection;

    private const int AutoStartTimeoutMinutes = 10;

    #endregion

    public AutoStartClient(CommandLineArgs commandLineArgs)
    {
        if (commandLineArgs == null)
            return;

        var userName = commandLineArgs.UserName;
        var passHash = commandLineArgs.PassHash;
        var serverIp = commandLineArgs.ServerIp;
        var serverPort = commandLineArgs.ServerPort;
        var userType = commandLineArgs.IsExternalUser ? UserType.ExternalUser : UserType.DordeTec;

        // Auto start needs all four values: a port of -1 or any empty string disables it, and a
        // null argument set leaves the flag false and the connection null.
        _canAutoStart = serverPort != -1
                                      && !string.IsNullOrEmpty(serverIp)
                                      && !string.IsNullOrEmpty(userName)
                                      && !string.IsNullOrEmpty(passHash);

        if (_canAutoStart)
        {
            _serverConnection = new ServerConnection(serverIp, serverPort, userName, passHash, userType);
        }
    }

    #region Вспомогательный методы

    /// <summary>
    /// Callers cannot await an async void method, so every exception is caught and reported here
    /// rather than escaping.
    /// </summary>
    public async void AutoStartAsync()
    {
        try
        {
            if (!_canAutoStart)
                return;

            if (await WaitForServerAsync())
            {
                var clientStartArgsBuilder = new ClientLauncher();
                clientStartArgsBuilder.StartServerProcess(_serverConnection, "");
            }
        }
        catch (Exception exc)
        {
            ErrorReporter.Report(exc, "error when trying to autostart client");
        }
    }

    private async Task<bool> WaitForServerAsync()
    {
        var sw = Stopwatch.StartNew();
        // Elapsed.Minutes is the minutes component, so polling continues until about ten minutes
        // have passed; with a fast-failing probe and the 5-second pause, that is roughly 120
        // attempts.
        while (sw.Elapsed.Minutes < AutoStartTimeoutMinutes)
        {
            var connected = await Task<bool>.Factory.StartNew(TryConnect, TaskCreationOptions.LongRunning).ConfigureAwait(false);
            if (!connected)
            {
                await Task.Delay(TimeSpan.FromSeconds(5));
                continue;
            }

            sw.Reset();
            return true;
        }
        return false;
    }

    private bool TryConnect()
    {
        try
        {
            using (new ServerRequestScope(new ServerInfoRequest(_serverConnection.GetConnectionInfo())))
            {
            }

            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
    #endregion
}
