using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.GUI;
using Gardalor.GUI.Reports;
using Localization;

/// <summary>
/// What the client's window shows of its plug-ins: the menu entries they registered that are active
/// for the signed-in user, and their reports, one open at a time. A report is created when opened,
/// initialized with the plug-ins' tool set (with the settings given, or its defaults) and built
/// through BuildReportAsync. A plug-in opens its report through OpenReports.
/// </summary>
internal class PluginScreens : IPluginInteractionController
{
    private readonly PluginHost _pluginHost;
    private readonly IPluginClientToolSet _pluginToolSet;
    private readonly IFullScreenController _fullScreenController;
    private List<IClientPluginMenuItem> _menuItems;
    private CancellationTokenSource _reportBuilding;

    public PluginScreens(PluginHost pluginHost, IPluginClientToolSet pluginToolSet, IFullScreenController fullScreenController)
    {
        _pluginHost = pluginHost;
        _pluginToolSet = pluginToolSet;
        _fullScreenController = fullScreenController;
    }

    /// <summary>Raised when a report is opened: the window shows its controls (and builds it when it builds at startup).</summary>
    public event Action<IPluginReport> ReportOpened;

    public IPluginReport OpenedReport { get; private set; }

    /// <summary>The registered reports, in the order the plug-ins registered them.</summary>
    public IReadOnlyList<Type> ReportTypes => _pluginHost.Reports;

    /// <summary>A report's name: its ReportLocalizedName translated, else its type's name.</summary>
    public static string GetReportName(Type reportType)
    {
        var localizedName = reportType.GetCustomAttribute<ReportLocalizedNameAttribute>();
        return localizedName == null ? reportType.Name : LocalizationManager.Instance.Translate(localizedName.Key);
    }

    /// <summary>The registered menu entries (each created once) that say they are active now.</summary>
    public List<IClientPluginMenuItem> GetActiveMenuItems()
    {
        _menuItems = _menuItems ?? _pluginHost.ClientMenuItems.Select(type => (IClientPluginMenuItem)Activator.CreateInstance(type, true)).ToList();
        return _menuItems.Where(item => item.HasActivePlugins(_pluginToolSet)).ToList();
    }

    /// <summary>Opens the report in place of the one open.</summary>
    public IPluginReport OpenReport(Type reportType, IPluginReportSettings pluginReportSettings)
    {
        CloseReport();
        var report = (IPluginReport)CreateReport(reportType);
        report.Initialize(_pluginToolSet, pluginReportSettings ?? new DefaultReportSettings(), _fullScreenController);
        OpenedReport = report;
        ReportOpened?.Invoke(report);
        return report;
    }

    /// <summary>
    /// A report is made with its parameterless constructor; a report whose constructor takes helpers
    /// of its own (the heat maps report its ArchiveIntervalsReceiver) gets each made the same way.
    /// </summary>
    private static object CreateReport(Type reportType)
    {
        ConstructorInfo constructor = reportType.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .OrderBy(c => c.GetParameters().Length).First();
        return constructor.Invoke(constructor.GetParameters().Select(parameter => Activator.CreateInstance(parameter.ParameterType, true)).ToArray());
    }

    /// <summary>Opens the first registered report attached to the plug-in; none is opened when it has none.</summary>
    public void OpenReports(Guid pluginId, IPluginReportSettings pluginReportSettings)
    {
        Type reportType = ReportTypes.FirstOrDefault(type => type.GetCustomAttribute<ReportAttachToPluginAttribute>()?.PluginId == pluginId);
        if (reportType == null)
        {
            AppLog.Info("No report of the plug-in " + pluginId + " is loaded");
            return;
        }
        OpenReport(reportType, pluginReportSettings);
    }

    /// <summary>
    /// Builds the open report; a build still running is cancelled. Throws the report's
    /// ReportBuildingException when its settings don't allow a build.
    /// </summary>
    public Task BuildReportAsync()
    {
        _reportBuilding?.Cancel();
        _reportBuilding = new CancellationTokenSource();
        return OpenedReport.BuildReportAsync(_reportBuilding.Token);
    }

    /// <summary>
    /// Saves the minute around the moment (from half a minute before it) as the signed-in server's
    /// archive export answers it (an MP4 file) into the user's videos folder.
    /// </summary>
    public void ExportArchive(DateTime time, Guid channelId)
    {
        CommandLineArgs args = CommandLineArgs.Create();
        DateTime from = time.AddSeconds(-30);
        string url = "http://" + args.Server + ":" + args.ServerPort + "/exportarchive?channelid=" + channelId
            + "&fromtime=" + Uri.EscapeDataString(from.ToString("s")) + "&totime=" + Uri.EscapeDataString(from.AddMinutes(1).ToString("s"));
        string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyVideos), channelId + "_" + from.ToString("yyyyMMdd_HHmmss") + ".mp4");
        Task.Run(() =>
        {
            try
            {
                using (var web = new WebClient { Credentials = new NetworkCredential(args.User, args.Password) })
                {
                    web.DownloadFile(url, file);
                }
                AppLog.Info("The archive of " + channelId + " is exported into " + file);
            }
            catch (Exception ex)
            {
                AppLog.LogException(ex, "The archive of " + channelId + " could not be exported");
            }
        });
    }

    public void CloseReport()
    {
        _reportBuilding?.Cancel();
        OpenedReport?.Dispose();
        OpenedReport = null;
    }

    /// <summary>The settings a report opened by the user starts from: its own defaults.</summary>
    private sealed class DefaultReportSettings : IPluginReportSettings
    {
    }
}
