using System;
using System.Threading;
using System.Threading.Tasks;
using GUISDK.Reports;

namespace Gardalor.GUI.Reports
{
    /// <summary>
    /// A plug-in's report in the client. The client initializes it, shows its settings and presentation
    /// controls and builds it: the settings are checked (IsInvalidInputParams), the report state is taken
    /// from them on the calling thread (CreateReportState), then the report is built on a worker
    /// (BuildReportInBackgroundThread), which raises SuccesCompleted when its result is shown.
    /// SettingsChanged tells the client that the report replaced its settings control.
    /// </summary>
    public abstract class BasePluginReport<TReportState> : IPluginReport
    {
        public event Action SettingsChanged;

        public event Action SuccesCompleted;

        /// <summary>The progress of a build that runs long, as the report counts it.</summary>
        public event Action<double> ProgressChanged;

        public abstract Guid PluginId { get; }

        /// <summary>The text of the client's build button: "Build report" unless the report names its own.</summary>
        public virtual string ButtonReportText => Localization.Strings.GUI.Report.BuildReport;

        public virtual bool IsAutoBuildReportAtStartup => false;

        public virtual bool IsReportContentScrollDisabled => false;

        public abstract object GetSettingsControl();

        public abstract object GetPresentationControl();

        public abstract void Initialize(IPluginClientToolSet pluginToolSet, IPluginReportSettings pluginReportSettings,
            IFullScreenController reportFullScreenController);

        /// <summary>
        /// Builds the report; throws the report's ReportBuildingException when its settings don't allow a build.
        /// </summary>
        public Task BuildReportAsync(CancellationToken cancellationToken)
        {
            if (IsInvalidInputParams(out ReportBuildingException exception))
            {
                throw exception;
            }

            TReportState reportState = CreateReportState();
            var context = new ReportBuildingContext(cancellationToken, System.Windows.Threading.Dispatcher.FromThread(Thread.CurrentThread));
            return Task.Run(() => BuildReportInBackgroundThread(reportState, context), cancellationToken);
        }

        public virtual void Dispose()
        {
        }

        protected abstract bool IsInvalidInputParams(out ReportBuildingException exception);

        protected abstract TReportState CreateReportState();

        protected abstract void BuildReportInBackgroundThread(TReportState reportState, IReportBuildingContext reportBuildingContext);

        protected void RaiseSettingsChanged()
        {
            SettingsChanged?.Invoke();
        }

        protected void RaiseSuccesCompletedSync()
        {
            SuccesCompleted?.Invoke();
        }

        protected void RaiseProgressChangedSync(double progress)
        {
            ProgressChanged?.Invoke(progress);
        }

        /// <summary>Tells the user the message, over the window that holds the control.</summary>
        protected void ShowInfo(System.Windows.DependencyObject control, string message)
        {
            GUISDK.Controls.McMessageBox.ShowInfo(control, message);
        }

        private sealed class ReportBuildingContext : IReportBuildingContext
        {
            private readonly CancellationToken _cancellationToken;
            private readonly System.Windows.Threading.Dispatcher _uiDispatcher;

            public ReportBuildingContext(CancellationToken cancellationToken, System.Windows.Threading.Dispatcher uiDispatcher)
            {
                _cancellationToken = cancellationToken;
                _uiDispatcher = uiDispatcher;
            }

            /// <summary>Without a dispatcher on the starting thread (no screen), the action runs on the worker.</summary>
            public void InvokeUiSync(Action action)
            {
                if (_uiDispatcher == null || _uiDispatcher.CheckAccess())
                {
                    action();
                    return;
                }
                _uiDispatcher.Invoke(action);
            }

            public void ThrowIfCancellationRequested()
            {
                _cancellationToken.ThrowIfCancellationRequested();
            }
        }
    }
}
