using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The localization key of an event field's name, shown to the user.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class EventFieldLocalizedNameAttribute : Attribute
    {
        public EventFieldLocalizedNameAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
