using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The descriptions of every event type the program has loaded, by the type's Guid. The list is
    /// made again when more assemblies have been loaded since.
    /// </summary>
    public class EventDescriptionList
    {
        private static readonly EventDescriptionList Instance = new EventDescriptionList();

        private readonly object _sync = new object();
        private Dictionary<Guid, EventDescription> _eventDescriptions = new Dictionary<Guid, EventDescription>();
        private int _assembliesCount;

        public static EventDescriptionList GetInstance()
        {
            return Instance;
        }

        public Dictionary<Guid, EventDescription> EventDescriptions
        {
            get
            {
                lock (_sync)
                {
                    var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                    if (assemblies.Length != _assembliesCount)
                    {
                        _assembliesCount = assemblies.Length;
                        _eventDescriptions = assemblies
                            .Where(assembly => !assembly.IsDynamic)
                            .SelectMany(GetTypes)
                            .Where(IsEventType)
                            .GroupBy(type => type.GUID)
                            .ToDictionary(group => group.Key, group => new EventDescription(group.First()));
                    }
                    return _eventDescriptions;
                }
            }
        }

        /// <summary>A concrete event class; a type that cannot be loaded here (a screen's) is none.</summary>
        private static bool IsEventType(Type type)
        {
            try
            {
                return type.IsClass && !type.IsAbstract && typeof(RawEvent).IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        internal static IEnumerable<Type> GetTypes(System.Reflection.Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException exception)
            {
                return exception.Types.Where(type => type != null);
            }
        }
    }
}
