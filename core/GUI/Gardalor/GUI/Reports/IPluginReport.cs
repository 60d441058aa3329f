using System;
using System.Threading;
using System.Threading.Tasks;

namespace Gardalor.GUI.Reports
{
    /// <summary>
    /// A plug-in's report as the client drives it, whatever state the report builds from
    /// (BasePluginReport): initialized with the plug-ins' tool set, shown through its controls, built.
    /// </summary>
    public interface IPluginReport : IReport, IDisposable
    {
        /// <summary>The report replaced its settings control.</summary>
        event Action SettingsChanged;

        /// <summary>The text of the client's button that builds the report.</summary>
        string ButtonReportText { get; }

        bool IsAutoBuildReportAtStartup { get; }

        /// <summary>The presentation scrolls itself: the client shows it without scrolling it.</summary>
        bool IsReportContentScrollDisabled { get; }

        object GetSettingsControl();

        object GetPresentationControl();

        void Initialize(IPluginClientToolSet pluginToolSet, IPluginReportSettings pluginReportSettings,
            IFullScreenController reportFullScreenController);

        Task BuildReportAsync(CancellationToken cancellationToken);
    }
}
