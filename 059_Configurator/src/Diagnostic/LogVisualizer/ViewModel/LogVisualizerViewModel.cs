using Configurator.Diagnostic.LogVisualizer.View;
using GUISDK.GuiEngine;

namespace Configurator.Diagnostic.LogVisualizer.ViewModel
{
    /// <summary>The window that shows a connection test's log.</summary>
    [View(typeof(LogVisualizerView))]
    internal class LogVisualizerViewModel : ViewModelWithOkCancelOptions
    {
        public LogVisualizerViewModel(AdvancedLogVisualizerViewModel advancedLog)
            : base(Localization.Strings.Configurator.ConnectionStatus.TestLogTitle, "")
        {
            AdvancedLog = advancedLog;
        }

        public AdvancedLogVisualizerViewModel AdvancedLog { get; }
    }
}
