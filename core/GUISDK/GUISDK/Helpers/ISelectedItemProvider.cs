using System;

namespace GUISDK.Helpers
{
    /// <summary>Hands a tree builder the id of the item it builds for (the group being edited or shown).</summary>
    public interface ISelectedItemProvider
    {
        Guid Id { get; }
    }
}
