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

        /// <summary>The actions a new channel's scenario runs on the event unless the user changes them.</summary>
        public List<Gardalor.Action_.IAction> ActionsByDefault { get; } = new List<Gardalor.Action_.IAction>();

        /// <summary>Scenarios are not offered the event type.</summary>
        public bool NotUseInScenarios
        {
            get { return EventType.GetCustomAttribute<EventNotUseInScenariosAttribute>() != null; }
        }

        /// <summary>How many fields every event has (those of RawEvent); the fields of an event type come after them.</summary>
        public static readonly int CommonFieldsCount = typeof(RawEvent).GetFields(BindingFlags.Instance | BindingFlags.Public).Length;

        /// <summary>
        /// The event type's fields by number: first the fields every event has (RawEvent's), then the
        /// type's saved fields, numbered CommonFieldsCount plus their EventFieldSaveableOrScenariesUsable order.
        /// </summary>
        public Dictionary<int, EventFieldDescription> FieldsDescription
        {
            get
            {
                var fields = typeof(RawEvent).GetFields(BindingFlags.Instance | BindingFlags.Public)
                    .Select((fieldInfo, index) => new { Number = index, FieldInfo = fieldInfo })
                    .ToList();
                for (Type type = EventType; type != typeof(RawEvent) && type != null; type = type.BaseType)
                {
                    fields.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Select(fieldInfo => new { FieldInfo = fieldInfo, Saveable = fieldInfo.GetCustomAttribute<EventFieldSaveableOrScenariesUsableAttribute>() })
                        .Where(saved => saved.Saveable != null)
                        .Select(saved => new { Number = CommonFieldsCount + saved.Saveable.Order, saved.FieldInfo }));
                }
                return fields.GroupBy(numbered => numbered.Number)
                    .OrderBy(group => group.Key)
                    .ToDictionary(group => group.Key, group => new EventFieldDescription(group.First().FieldInfo));
            }
        }
    }
}
