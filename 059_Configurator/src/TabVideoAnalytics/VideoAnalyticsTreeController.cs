/*
 * Builds and drives the video-analytics tree: `VideoAnalyticsTreeController` collects analytic ids
 * and names in a fixed display order, lists them under a single "all analytics" node, and passes
 * each tree selection on through its own `SelectionChanged` event. Whether an analytic appears,
 * and how it is flagged, depends on two checks. One asks whether any channel has it enabled. The
 * other asks whether a server licence allows it. Launched analytics without a licence are hidden.
 */
namespace Configurator.TabVideoAnalytics
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Gardalor.Config;
    using Gardalor.ScheduledReports;
    using GUISDK;
    using Localization.Strings;
    using System.Windows.Controls;

    internal class VideoAnalyticsTreeController
    {
        private readonly ExtendedTree _treeView;
        private readonly CommonConfig _commonConfig;
        private readonly Dictionary<Guid, string> _analyticsNames;

        /// <summary>
        /// Fills `_analyticsNames` from `AnalyticsOrder`, sorted by order value, keeping only ids
        /// that have a known name. Keys are upper-cased and parsed as Guids, so a key that is not a
        /// Guid string makes the constructor throw `FormatException`.
        /// </summary>
        public VideoAnalyticsTreeController(ExtendedTree treeView, CommonConfig commonConfig)
        {
            _treeView = treeView;
            _commonConfig = commonConfig;
            _analyticsNames = new Dictionary<Guid, string>();
            var analytics = AnalyticsProvider.GetVideoAnalyticsNames();

            foreach (var analyticOrderKeyValue in AnalyticsProvider.AnalyticsOrder.OrderBy(analytic => analytic.Value).Select(analytic=>new Guid(analytic.Key.ToUpperInvariant())))
            {
                if (analytics.ContainsKey(analyticOrderKeyValue))
                {
                    _analyticsNames.Add(analyticOrderKeyValue, analytics[analyticOrderKeyValue]);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole tree each call, so it is also used to reapply the "only active"
        /// filter.
        /// </summary>
        public void Build(bool isOnlyActive)
        {
            _treeView.ReCreateRootCollection();
            TreeViewModel root = _treeView.GetRoot();
            // The collection node uses `Guid.Empty` as its id, so it never matches a real analytic
            // id.
            var allAnalytics = new VideoAnalyticTreeViewModel(
                Localization.Strings.Configurator.VideoAnalytics.AllAnalytics,
                Guid.Empty,
                TreeItemType.VideoAnalyticCollection,
                false,
                true);
            root.Children.Add(allAnalytics);

            foreach (var analytic in GetVideoAnalytics(isOnlyActive))
            {
                allAnalytics.Children.Add(analytic);
            }

            // Removing the handler before adding it keeps exactly one subscription when `Build`
            // runs more than once.
            _treeView.GetItemsSelector().SelectionChanged -= OnTreeSelectionChanged;
            _treeView.GetItemsSelector().SelectionChanged += OnTreeSelectionChanged;
            _treeView.ExpandAllTree(true);
            _treeView.SetSelectedNode(allAnalytics, true);
        }

        public event Action<VideoAnalyticTreeViewModel> SelectionChanged;

        /// <summary>
        /// Any selection that is not a `VideoAnalyticTreeViewModel`, including no selection, is
        /// ignored and not forwarded.
        /// </summary>
        private void OnTreeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var videoAnalyticTreeViewModel = _treeView.SelectedItem as VideoAnalyticTreeViewModel;

            if (videoAnalyticTreeViewModel == null)
            {
                return;
            }

            SelectionChanged?.Invoke(videoAnalyticTreeViewModel);
        }

        /// <summary>
        /// Computes the enabled and licensed id lists once, before the loop, instead of once per
        /// analytic.
        /// </summary>
        private List<VideoAnalyticTreeViewModel> GetVideoAnalytics(bool isOnlyActive)
        {
            var analyticsEnabled = _analyticsNames.Keys.Where(IsAnalyticActive).ToList();
            var licensesEnabled = _analyticsNames.Keys.Where(IsAnalyticLicensed).ToList();
            var launchedAnalytics = AnalyticsProvider.GetLaunchedAnalytics();
            var analyticTreeViewModels = new List<VideoAnalyticTreeViewModel>();

            foreach (var analyticNameById in _analyticsNames)
            {
                var analyticId = analyticNameById.Key;
                bool isAnalyticLaunched = launchedAnalytics.Contains(analyticId);
                bool isAnalyticLicensed = licensesEnabled.Contains(analyticId);

                // An analytic that is launched but unlicensed is hidden, whatever the filter says.
                // One that is not launched and not licensed is still listed, with its licensed
                // flag false.
                if (isAnalyticLaunched && !isAnalyticLicensed)
                {
                    continue;
                }

                // Works like a membership test, except that an id equal to `Guid.Empty` could
                // never count as active.
                bool isAnalyticActive = analyticsEnabled.FirstOrDefault(analyticActive => analyticId == analyticActive) != Guid.Empty;

                if (isOnlyActive && !isAnalyticActive)
                {
                    continue;
                }

                var analyticTree = new VideoAnalyticTreeViewModel(
                    analyticNameById.Value,
                    analyticId,
                    TreeItemType.VideoAnalytic,
                    isAnalyticActive,
                    isAnalyticLicensed);

                analyticTreeViewModels.Add(analyticTree);
            }

            return analyticTreeViewModels;
        }

        /// <summary>
        /// Active means at least one channel in the root security object has this analytic enabled.
        /// </summary>
        private bool IsAnalyticActive(Guid analyticId)
        {          
            return _commonConfig.ChannelsConfig.RootSecObject.GetAllChannels()
                .Any(channel => channel.IsAnalyticEnabled(analyticId));
        }

        /// <summary>
        /// Checks servers in order. For each server it finds the counted licence element mapped to
        /// this analytic. A count above zero returns true; a count of zero moves on to the next
        /// server. If no element maps to the analytic at all, it returns true at once. With no
        /// servers it returns false. Example: two servers with counts 0 and 3 give true on the
        /// second.
        /// </summary>
        private bool IsAnalyticLicensed(Guid analyticId)
        {
            foreach (SecServer server in _commonConfig.Servers)
            {
                LicParams l = server.LicParams;
                bool isFound = false;

                foreach (CountedLicElements countedLicElement in Enum.GetValues(typeof(CountedLicElements)))
                {
                    if (analyticId == LicenseCheckHelper.GetLicElementAnalyticId(countedLicElement))
                    {
                        isFound = true;

                        if (l[countedLicElement] > 0)
                        {
                            return true;
                        }

                        // The first matching element decides for this server; other elements are
                        // not checked.
                        break;
                    }
                }

                if (!isFound)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
