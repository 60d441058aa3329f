using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The localization key of an event type's name, shown to the user.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class EventLocalizedNameAttribute : Attribute
    {
        public EventLocalizedNameAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
