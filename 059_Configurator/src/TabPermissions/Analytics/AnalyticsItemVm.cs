using System;

namespace Configurator.TabPermissions.Analytics
{
    /// <summary>An analytics module, checked when the group may see its events.</summary>
    internal class AnalyticsItemVm : CheckableItemWithHeader
    {
        public AnalyticsItemVm(bool isReadOnly, string name, Guid moduleId)
        {
            IsReadOnly = isReadOnly;
            IsEnabled = !isReadOnly;
            TextDescription = name;
            ModuleId = moduleId;
        }

        public Guid ModuleId { get; }
    }
}
