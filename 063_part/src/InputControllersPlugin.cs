/*
 * Plugin entry point that, on initialization, creates a logger named InputController and stores it
 * in PluginLog.Logger for shared use. It then registers four input controller service types with
 * the host.
 */
using Gardalor;
using System;

public class InputControllersPlugin : IPlugin
{
    /// <summary>
    /// A fixed identifier, parsed from its string form once per plugin instance and returned by
    /// PluginId.
    /// </summary>
    private readonly Guid pluginId = Guid.Parse("63F47292-DC5D-481D-968A-3883D77B946D");

    public Guid PluginId { get { return pluginId; } }

    public string Name { get { return "InputControllers"; } }

    public string SourceSystem { get { return "Macroscop"; } }

    public void Initialize(IPluginHost host)
    {
        IMcLogMgr logManager = host.GetLogManager();
        // The logger has to exist under this name before GetLogger fetches it on the next line.
        logManager.CreateLogger("InputController");
        PluginLog.Logger = logManager.GetLogger("InputController");
        host.RegisterInputControllerService(typeof(PrimaryInputControllerService));
        host.RegisterInputControllerService(typeof(SecondaryInputControllerService));
        host.RegisterInputControllerService(typeof(TertiaryInputControllerService));
        host.RegisterInputControllerService(typeof(QuaternaryInputControllerService));
    }

}
