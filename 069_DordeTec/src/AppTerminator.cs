using System;
using System.Collections.Generic;
using System.Windows;
using Gardalor;
using Gardalor.GUI;

/// <summary>
/// Ends the shell: Terminate calls the exit handlers with the exit code, shuts the application host
/// down, runs the action set to follow the exit (a shutdown or reboot of the machine) and ends the
/// WPF application with the code.
/// </summary>
public class AppTerminator
{
    private readonly IAppTerminator _host;
    private readonly List<Action<int>> _exitHandlers = new List<Action<int>>();
    private Action _afterExitAction;

    public AppTerminator(IAppTerminator host)
    {
        _host = host;
    }

    public void RegisterExitHandler(Action<int> exitHandler)
    {
        lock (_exitHandlers)
            _exitHandlers.Add(exitHandler);
    }

    public void SetAfterExitAction(Action afterExitAction)
    {
        _afterExitAction = afterExitAction;
    }

    public void Terminate(int exitCode, string reason)
    {
        ErrorReporter.LogInfo("Terminating: " + reason);
        Action<int>[] handlers;
        lock (_exitHandlers)
            handlers = _exitHandlers.ToArray();
        foreach (Action<int> handler in handlers)
        {
            try
            {
                handler(exitCode);
            }
            catch (Exception ex)
            {
                ErrorReporter.LogError(ex, "exit handler");
            }
        }
        (_host as AppHostFactory)?.Shutdown(reason);
        _afterExitAction?.Invoke();
        GUIcommon.InvokeIfRequired(() => Application.Current?.Shutdown(exitCode));
    }
}
