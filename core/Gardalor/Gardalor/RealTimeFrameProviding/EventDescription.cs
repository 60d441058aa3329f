using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// What the event catalog knows of an event type: the type and the path of names under which the
    /// event tree shows it (from its EventTreePathAttribute).
    /// </summary>
    public class EventDescription
    {
        public EventDescription(Type eventType)
        {
            EventType = eventType;
            var treePath = eventType.GetCustomAttribute<EventTreePathAttribute>();
            SubClassNames = treePath == null ? new List<string>() : treePath.Paths.ToList();
        }

        public Type EventType { get; }

        public Guid GUID
        {
            get { return EventType.GUID; }
        }

        public List<string> SubClassNames { get; }

        /// <summary>The event type's name on screen (its localized name key translated), else its class name.</summary>
        public string GUIName
        {
            get
            {
                var localizedName = EventType.GetCustomAttribute<EventLocalizedNameAttribute>();
                return localizedName == null ? EventType.Name : Localization.LocalizationManager.Instance.Translate(localizedName.Key);
            }
        }

        /// <summary>The event type's public fields, by name.</summary>
        public Dictionary<string, EventFieldDescription> FieldsDescription
        {
            get
            {
                return EventType.GetFields(BindingFlags.Instance | BindingFlags.Public)
                    .ToDictionary(fieldInfo => fieldInfo.Name, fieldInfo => new EventFieldDescription(fieldInfo));
            }
        }
    }
}
