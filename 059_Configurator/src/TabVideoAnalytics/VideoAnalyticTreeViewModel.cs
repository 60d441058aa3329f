using System;
using GUISDK;

namespace Configurator.TabVideoAnalytics
{
    /// <summary>A node of the analytics tree: one analytic (or the node of all of them), whether a channel uses it and whether it is licensed.</summary>
    internal class VideoAnalyticTreeViewModel : TreeViewModel
    {
        public VideoAnalyticTreeViewModel(string name, Guid analyticId, TreeItemType treeItemType, bool isActive, bool isLicensed)
            : base(treeItemType)
        {
            Name = name;
            AnalyticId = analyticId;
            IsActive = isActive;
            IsLicensed = isLicensed;
        }

        public Guid AnalyticId { get; }

        /// <summary>At least one channel uses the analytic.</summary>
        public bool IsActive { get; }

        public bool IsLicensed { get; }
    }
}
