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

        public abstract Guid PluginId { get; }

        public abstract string ButtonReportText { get; }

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
            var context = new ReportBuildingContext(cancellationToken);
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

        private sealed class ReportBuildingContext : IReportBuildingContext
        {
            private readonly CancellationToken _cancellationToken;

            public ReportBuildingContext(CancellationToken cancellationToken)
            {
                _cancellationToken = cancellationToken;
            }

            public void ThrowIfCancellationRequested()
            {
                _cancellationToken.ThrowIfCancellationRequested();
            }
        }
    }
}
