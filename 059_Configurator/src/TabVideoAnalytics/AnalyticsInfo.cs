/*
 * Builds the summary rows for the video analytics overview: total versus licensed modules, the
 * number of active modules, one row per active analytic with its camera count, and the number of
 * cameras using any analytic. The analytic names come from AnalyticsProvider, and channel usage is
 * read from each channel's IsAnalyticEnabled. All rows are added once, in the constructor, in a
 * fixed order that the list relies on for display. Only the per-analytic rows are
 * AnalyticInfoChannelsString items, which lets a template selector style them differently.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using Gardalor.Config;
using Gardalor.ScheduledReports;
using GUISDK.Helpers;
using Localization.Strings.Configurator;

namespace Configurator.TabVideoAnalytics
{
    internal class AnalyticsInfo : BaseViewModel
    {
        public AnalyticsInfo(List<SecChannel> channels, CommonConfig config)
        {
            InfoItems = new ObservableCollection<BaseViewModel>();
            Dictionary<Guid, string> analytics = AnalyticsProvider.GetVideoAnalyticsNames();
            Dictionary<string, int> activeAnalyticsWithChannels = GetActiveAnalyticsWithChannels(channels, analytics);
            FillItems(activeAnalyticsWithChannels, channels, analytics, config);
        }

        /// <summary>
        /// Информация по всем видеоаналитикам с различными иконками
        /// </summary>
        public ObservableCollection<BaseViewModel> InfoItems
        {
            get
            {
                return NotifyPropertyGet(() =>
                InfoItems);
            }

            set
            {
                NotifyPropertySet(() => InfoItems, value);
            }
        }

        /// <summary>
        /// Counts available modules as a fixed base of 2 plus each distinct license element that
        /// belongs to a known analytic and has a positive count on at least one server. Example:
        /// two servers both license element A and one also licenses B, so A is counted once and the
        /// result is 2 + 2 = 4.
        /// </summary>
        private static int GetAvailableAnalyticsCount(CommonConfig config, Dictionary<Guid, string> analytics)
        {
            const int activitymonitoringAvailableCount = 2;
            int availableCount = activitymonitoringAvailableCount;
            var licParams = new LicParams();
            var licElements = new List<CountedLicElements>();
            foreach (SecServer secServer in config.Servers)
            {
                licParams = secServer.LicParams;
                foreach (CountedLicElements element in Enum.GetValues(typeof(CountedLicElements)))
                {
                    var analyticId = LicenseCheckHelper.GetLicElementAnalyticId(element);
                    if (analytics.Any(analytic => analytic.Key == analyticId) &&
                        licParams[element] > 0 && licElements.FindIndex(countedLicElement => countedLicElement == element) == -1)
                    {
                        licElements.Add(element);
                    }
                }
            }

            availableCount += licElements.Count;
            return availableCount;
        }

        /// <summary>
        /// Получить список активных аналитик и число камер, использующих их (только Id из тех камер которые есть в карте серверов)
        /// </summary>
        private static Dictionary<string, int> GetActiveAnalyticsWithChannels(IEnumerable<SecChannel> channels, Dictionary<Guid, string> allAnalytics)
        {
            // Keyed by display name and holds only analytics with at least one channel, so
            // inactive analytics get no row.
            var activeAnalytics = new Dictionary<string, int>();
            foreach (var analytic in allAnalytics)
            {
                Guid analyticId = analytic.Key;
                int channelWithAnalyticsCount = channels.Count(ch => ch.IsAnalyticEnabled(analyticId));
                if (channelWithAnalyticsCount != 0)
                {
                    activeAnalytics.Add(analytic.Value, channelWithAnalyticsCount);
                }
            }

            return activeAnalytics;
        }

        /// <summary>
        /// Получить число камер, на которых используется хотя бы одна аналитика
        /// </summary>
        private static int GetCountCamerasWithAnalytics(IEnumerable<SecChannel> channels, Dictionary<Guid, string> analytics)
        {
            // A camera is counted once even when several analytics run on it. For example, a
            // camera with two analytics adds 1 here but appears in two per-analytic rows.
            return channels.Count(ch => analytics.Any(analytic => ch.IsAnalyticEnabled(analytic.Key)));
        }

        private void FillAnalytics(Dictionary<string, int> allAnalytics)
        {
            foreach (KeyValuePair<string, int> analytic in allAnalytics)
            {
                InfoItems.Add(new AnalyticInfoChannelsString() { Name = analytic.Key, CamerasCount = analytic.Value });
            }
        }

        /// <summary>
        /// Заполнить информацию по видеоаналитикам
        /// </summary>
        private void FillItems(Dictionary<string, int> analyticsWithChannels, List<SecChannel> channels, Dictionary<Guid, string> analytics, CommonConfig config)
        {
            // First row: all modules against available (licensed) modules.
            InfoItems.Add(new AllAnalyticsInfoString()
            {
                Name = Localization.Strings.Configurator.VideoAnalytics.AllAndAvailableModules,
                ActiveCount = GetAvailableAnalyticsCount(config, analytics),
                AllCount = analytics.Count,
            });
            // Second row: the number of analytics enabled on at least one channel; ActiveCount is
            // not used for it.
            InfoItems.Add(new AllAnalyticsInfoString()
            {
                Name = Localization.Strings.Configurator.VideoAnalytics.ActiveModules,
                ActiveCount = 0,
                AllCount = analyticsWithChannels.Count,
            });
            // The per-analytic rows go between the active-modules row and the cameras row.
            FillAnalytics(analyticsWithChannels);
            InfoItems.Add(new AllAnalyticsInfoString()
            {
                Name = Localization.Strings.Configurator.VideoAnalytics.CamerasWithAnalytics,
                ActiveCount = 0,
                AllCount = GetCountCamerasWithAnalytics(channels, analytics)
            });
        }
    }
}
