/*
 * Backs the wizard page where the cameras and zones for an analytic report are picked. Initialize
 * attaches a ChannelsAndZonesTreeSelector and recomputes validity and the count header whenever
 * its check state changes. It also loads the analytic's report settings control and restores the
 * channels or zones chosen earlier. Apply later writes the current checks back into the task's
 * ReportAction, creating one if needed, so Initialize must run first. Dispose detaches from the
 * tree.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Gardalor;
using Gardalor.Config;
using Gardalor.Schedule;
using Gardalor.Action_;
using Gardalor.ScheduledReports;

using GUISDK;
using GUISDK.Helpers;
using GUISDK.GuiEngine;

using Gardalor.Analysis;

using Configurator.TabVideoAnalytics;

namespace Configurator.TabAutomation.TabSchedule
{
	internal class ScheduleWizardTreePageVm : BaseViewModel, IDisposable
	{
		#region Public properties

		public bool AreSettingsValid
		{
			get { return NotifyPropertyGet( () => AreSettingsValid ); }
			// Raises AreSettingsValidChanged on every assignment, after the property is stored.
			private set
			{
				NotifyPropertySet( () => AreSettingsValid, value );
				AreSettingsValidChanged?.Invoke( AreSettingsValid );
			}
		}

		public string CamerasAndZonesHeader
		{
			get { return NotifyPropertyGet( () => CamerasAndZonesHeader ); }
			set { NotifyPropertySet( () => CamerasAndZonesHeader, value ); }
		}

		public bool NeedShowZonesCount
		{
			get { return NotifyPropertyGet( () => NeedShowZonesCount ); }
			set { NotifyPropertySet( () => NeedShowZonesCount, value ); }
		}

        public IScheduledReportCustomSettings ScheduledReportSettings
        {
            get { return NotifyPropertyGet( () => ScheduledReportSettings ); }
            private set { NotifyPropertySet( () => ScheduledReportSettings, value ); }
        }

		#endregion

		public event Action< bool >
			AreSettingsValidChanged;

		public void Dispose()
		{
			if( _channelsAndZonesTree != null )
				_channelsAndZonesTree.CheckedStateChanged -= CheckSettings;
		}

		#region Public methods

		/// <summary>
		/// Unhooking the previous tree first keeps repeated calls from subscribing CheckSettings
		/// twice. It runs once before subscribing, so the header and validity match the tree as it
		/// was handed in.
		/// </summary>
		public void Initialize( ScheduledTask initTask, ChannelsAndZonesTreeSelector channelsAndZonesTree, IPluginClientToolSet pluginClientToolSet )
		{
			if( _channelsAndZonesTree != null )
				_channelsAndZonesTree.CheckedStateChanged -= CheckSettings;

			_channelsAndZonesTree = channelsAndZonesTree;
			CheckSettings();

			_channelsAndZonesTree.CheckedStateChanged += CheckSettings;

			AnalyticScheduledTask
				analyticTask = initTask as AnalyticScheduledTask;
			// A task that is not analytic gets no report settings control and no restored
			// selection.
			if( analyticTask == null )
				return;

            LoadScheduledReportSettings( analyticTask, pluginClientToolSet );

			ReportAction
				reportAction = analyticTask.ReportAction;
			if( reportAction == null )
				return;

			IScheduledReportSettings
				reportSettings = reportAction.ReportSettings;

			IActivityMonitoringScheduledReportSettings
				actMonReportSettings = reportSettings as IActivityMonitoringScheduledReportSettings;
			// Activity-monitoring reports store zones, so zones are checked; other reports store
			// only channel ids.
			if( actMonReportSettings != null )
			{
				_channelsAndZonesTree.SetZonesAsChecked( actMonReportSettings.ZoneIds );
			}
			else
				_channelsAndZonesTree.SetChannelsAsChecked( reportSettings.ChannelIds );
		}

		/// <summary>
		/// Requires an AnalyticScheduledTask and a tree set by Initialize. Reuses the task's
		/// ReportAction, or creates one bound to the task's analytic. It then injects the action's
		/// dependencies and initializes it with a host for Guid.Empty before reading its settings.
		/// </summary>
		public void Apply( ScheduledTask outTask )
		{
			AnalyticScheduledTask
				analyticTask = outTask as AnalyticScheduledTask;

			IActionHost
				actionHost = ActionHostFactory.Create( Guid.Empty );

			ReportAction
				reportAction = analyticTask.ReportAction;
			if( reportAction == null )
			{
				reportAction = new ReportAction() { AnalystId = analyticTask.AnalyticId };
			}

			FieldDependenciesInjectorProvider.GetDependenciesInjector().InjectDependencies( reportAction );

			reportAction.Initialize( actionHost );

			IScheduledReportSettings
				reportSettings = reportAction.ReportSettings;
			// When the action holds no settings, they are taken from the control built by
			// LoadScheduledReportSettings.
			if( reportSettings == null )
				reportSettings = ScheduledReportSettings?.GetReportSettings();
			// Without a settings control (analytic not loaded or without scheduled reports) there is
			// nothing to keep the choice in, so the task is left as it is.
			if( reportSettings == null )
				return;

			reportSettings.ChannelIds = _channelsAndZonesTree.CheckedChannels;

			IActivityMonitoringScheduledReportSettings
				actMonReportSettings = reportSettings as IActivityMonitoringScheduledReportSettings;
			if( actMonReportSettings != null )
			{
				actMonReportSettings.ZoneIds = _channelsAndZonesTree.CheckedZones;
			}

			reportAction.ReportSettings = reportSettings;

			analyticTask.ReportAction = reportAction;
		}

		#endregion

		#region Private methods

        /// <summary>
        /// Creates the analytic's report settings control, seeded with the task's existing
        /// settings, or with null when the task has no ReportAction. An unregistered analytic, or a
        /// client type that is not IScheduledReportClient, leaves ScheduledReportSettings
        /// untouched. The client type must implement IVideoAnalystClient, or the direct cast
        /// throws.
        /// </summary>
        private void LoadScheduledReportSettings( AnalyticScheduledTask analyticTask, IPluginClientToolSet pluginClientToolSet )
        {
            Guid analyticId = analyticTask.AnalyticId;

            if( !AnalyticModulesRegistry.GetInstance().ModulesById.ContainsKey( analyticId ) )
                return;

            IScheduledReportSettings
                reportSettings = null;

            ReportAction
                reportAction = analyticTask.ReportAction;
            if( reportAction != null )
            {
                reportSettings = reportAction.ReportSettings;
            }

            IScheduledReportClient
                videoAnalystClient = ( IVideoAnalystClient )Activator.CreateInstance( AnalyticModulesRegistry.GetInstance().ModulesById[ analyticId ].ClientType ) as IScheduledReportClient;
            if( videoAnalystClient == null )
                return;

            ScheduledReportSettings =
                ( IScheduledReportCustomSettings )videoAnalystClient.CreateReportSettingsControl( reportSettings, pluginClientToolSet );
        }

		/// <summary>
		/// Valid only when at least one channel is checked. For zone trees the header shows cameras
		/// and zones, e.g. 3 channels and 5 zones give "(3 / 5)"; otherwise it shows just "(3)".
		/// </summary>
		private void CheckSettings()
		{
			bool
				canSetAnalyticAction = false;
			if( _channelsAndZonesTree != null )
			{
				canSetAnalyticAction = _channelsAndZonesTree.CheckedChannels.Any();
			}
			AreSettingsValid = canSetAnalyticAction;


			int
				camerasCount = _channelsAndZonesTree.CheckedChannels.Count,
				zonesCount = _channelsAndZonesTree.CheckedZones.Count;

			NeedShowZonesCount = _channelsAndZonesTree.IsTreeUsedZones;
			CamerasAndZonesHeader = NeedShowZonesCount ? String.Format( String.Format( "({0} / {1})", camerasCount, zonesCount ) ) : "(" + camerasCount + ")";
		}
		#endregion

		private ChannelsAndZonesTreeSelector
			_channelsAndZonesTree;
	}
}
