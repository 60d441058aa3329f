using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Marks an event field that is saved with the event and offered to scenarios, at the given
    /// position among the event's fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class EventFieldSaveableOrScenariesUsableAttribute : Attribute
    {
        public EventFieldSaveableOrScenariesUsableAttribute(int order, bool isDeletable = false, bool isEditable = false, bool issearchable = false)
        {
            Order = order;
            IsDeletable = isDeletable;
            IsEditable = isEditable;
            IsSearchable = issearchable;
        }

        public int Order { get; }

        public bool IsDeletable { get; }

        public bool IsEditable { get; }

        public bool IsSearchable { get; }
    }
}
