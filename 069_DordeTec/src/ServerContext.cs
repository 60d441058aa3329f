using System;
using System.Configuration;
using System.IO;

/// <summary>
/// The local server as the shell sees it: the port its request host listens on at 127.0.0.1 (the Port
/// app setting, 8080 by default), the data folder it keeps its files in (the DataFolder app setting,
/// "Data" beside the program by default), the machine's processes and controls, and the shell's timers.
/// </summary>
public class ServerContext
{
    private readonly ProcessFinder _processFinder = new ProcessFinder();
    private readonly ISystemControlService _systemControlService = new SystemControlService();
    private readonly ITimerFactory _timerFactory = new DispatcherTimerFactory();

    public static string DataFolderSetting =>
        Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DataFolder"] ?? "Data"));

    public int ServerPort { get; set; } = int.TryParse(ConfigurationManager.AppSettings["Port"], out int port) ? port : 8080;

    public ProcessFinder GetProcessFinder()
    {
        return _processFinder;
    }

    public ISystemControlService GetSystemControlService()
    {
        return _systemControlService;
    }

    public ITimerFactory GetTimerFactory()
    {
        return _timerFactory;
    }
}
