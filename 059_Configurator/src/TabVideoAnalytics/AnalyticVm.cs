/*
 * Top-level view model for one video analytic in the analytics tab, combining an information panel
 * and, when reports are allowed, a reports panel. Reports are allowed only if the session's
 * analytics manager lists this analytic as having reports and the tree node says it is licensed.
 * The reports panel is then created and the information panel is rebuilt from a fresh task list
 * whenever reports change. Camera navigation requests from the information panel are forwarded
 * through ToCameraGoing. Dispose must be called to drop these event links.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Gardalor;
using Gardalor.Config;
using Gardalor.Schedule;
using GUISDK;
using GUISDK.Helpers;

namespace Configurator.TabVideoAnalytics
{
    internal class AnalyticVm : BaseViewModel, IDisposable
    {
        private readonly AnalyticScheduledTasksProvider _analyticScheduledTasksProvider;
        private readonly IEnumerable<SecChannel> _channels;
        private readonly Guid _analyticId;
        private readonly ICamerasInAnalyticsViewModelsFactory _camerasInAnalyticsViewModelsFactory;
        private readonly DeviceInfoProvider _deviceInfoProvider;
        /// <summary>
        /// Licensing flag from the tree node, kept so that a rebuilt information panel gets the
        /// same availability as the first one.
        /// </summary>
        private readonly bool _isAnalyticAvailable;

        public AnalyticVm(
            VideoAnalyticTreeViewModel treeViewModel,
            bool canUserModifyCameras,
            AnalyticScheduledTasksProvider analyticScheduledTasksProvider,
            IUserInteractiveService userInteractiveService,
            IEnumerable<SecChannel> channels,
            ICamerasInAnalyticsViewModelsFactory camerasInAnalyticsViewModelsFactory,
            DeviceInfoProvider deviceInfoProvider,
            IPluginClientToolSet pluginClientToolSet)
        {
            Name = treeViewModel.Name;
            _analyticId = treeViewModel.AnalyticId;
            _isAnalyticAvailable = treeViewModel.IsLicensed;
            _analyticScheduledTasksProvider = analyticScheduledTasksProvider;
            _channels = channels;
            _deviceInfoProvider = deviceInfoProvider;
            _camerasInAnalyticsViewModelsFactory = camerasInAnalyticsViewModelsFactory;

            var analyticsWithReports = ConfiguratorSession.GetInstance().GetAnalyticsManager().GetAnalyticIdsWithReports();
            // Both conditions are needed: an unlicensed analytic never gets a reports panel, even
            // if it supports reports.
            AreReportsEnabled = analyticsWithReports.Contains(_analyticId) && treeViewModel.IsLicensed;
            var scheduledTasks = _analyticScheduledTasksProvider.GetTasks();
            AnalyticInfoVm = new AnalyticInfoVm(_channels, _analyticId, scheduledTasks, _camerasInAnalyticsViewModelsFactory, _deviceInfoProvider, AreReportsEnabled, _isAnalyticAvailable);
            if (AreReportsEnabled)
            {
                // Left null when reports are disabled; Dispose checks for that.
                AnalyticsReportsVm = new AnalyticsReportsVm(_analyticId, _analyticScheduledTasksProvider, canUserModifyCameras, userInteractiveService, pluginClientToolSet);
                AnalyticsReportsVm.AnalytictReportsChanged += OnAnalytictReportsChanged;
            }

            AnalyticInfoVm.ToCameraGoing += RaiseToCameraGoing;
        }

        /// <summary>
        /// Carries the channel id of the camera the user asked to open from the information panel.
        /// </summary>
        public event Action<Guid> ToCameraGoing;

        public string Name
        {
            get
            {
                return NotifyPropertyGet(() => Name);
            }

            set
            {
                NotifyPropertySet(() => Name, value);
            }
        }

        /// <summary>
        /// Доступны ли отчеты для аналитики
        /// </summary>
        public bool AreReportsEnabled
        {
            get
            {
                return NotifyPropertyGet(() => AreReportsEnabled);
            }

            set
            {
                NotifyPropertySet(() => AreReportsEnabled, value);
            }
        }

        /// <summary>
        /// ViewModel по отчетам
        /// </summary>
        public AnalyticsReportsVm AnalyticsReportsVm
        {
            get
            {
                return NotifyPropertyGet(() => AnalyticsReportsVm);
            }

            set
            {
                NotifyPropertySet(() => AnalyticsReportsVm, value);
            }
        }

        /// <summary>
        /// ViewModel информации
        /// </summary>
        public AnalyticInfoVm AnalyticInfoVm
        {
            get
            {
                return NotifyPropertyGet(() => AnalyticInfoVm);
            }

            set
            {
                NotifyPropertySet(() => AnalyticInfoVm, value);
            }
        }

        public void Dispose()
        {
            // Clearing external subscribers first means no navigation request is forwarded while
            // the child view models are being torn down.
            ToCameraGoing = null;
            AnalyticInfoVm.ToCameraGoing -= RaiseToCameraGoing;
            AnalyticInfoVm.Dispose();
            if (AnalyticsReportsVm != null)
            {
                AnalyticsReportsVm.AnalytictReportsChanged -= OnAnalytictReportsChanged;
                AnalyticsReportsVm.Dispose();
            }
        }

        /// <summary>
        /// Called after a report is added, edited or deleted. The information panel is replaced
        /// with one built from the provider's current task list, and the handler is moved from the
        /// old panel to the new one so that navigation requests still reach ToCameraGoing.
        /// </summary>
        private void OnAnalytictReportsChanged()
        {
            var scheduledTasks = _analyticScheduledTasksProvider.GetTasks();
            AnalyticInfoVm.ToCameraGoing -= RaiseToCameraGoing;
            AnalyticInfoVm = new AnalyticInfoVm(_channels, _analyticId, scheduledTasks, _camerasInAnalyticsViewModelsFactory, _deviceInfoProvider, AreReportsEnabled, _isAnalyticAvailable);
            AnalyticInfoVm.ToCameraGoing += RaiseToCameraGoing;
        }

        private void RaiseToCameraGoing(Guid channelId)
        {
            ToCameraGoing?.Invoke(channelId);
        }
    }
}
