using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Action_
{
    /// <summary>
    /// What scenarios and scheduled tasks can be made of: the event types the program has loaded and the
    /// action types (IAction classes) it can run, each by its type's Guid. The action list is made again
    /// when more assemblies (plug-ins) have been loaded since.
    /// </summary>
    public class EventAndActionDescriptionsProvider
    {
        public static EventAndActionDescriptionsProvider Instance { get; } = new EventAndActionDescriptionsProvider();

        private readonly object _sync = new object();
        private Dictionary<Guid, ActionDescription> _serverActionTypes = new Dictionary<Guid, ActionDescription>();
        private int _assembliesCount;

        public Dictionary<Guid, EventDescription> EventDescriptions => EventDescriptionList.GetInstance().EventDescriptions;

        public Dictionary<Guid, ActionDescription> ServerActionTypes
        {
            get
            {
                lock (_sync)
                {
                    var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                    if (assemblies.Length != _assembliesCount)
                    {
                        _assembliesCount = assemblies.Length;
                        _serverActionTypes = assemblies
                            .Where(assembly => !assembly.IsDynamic)
                            .SelectMany(EventDescriptionList.GetTypes)
                            .Where(IsActionType)
                            .GroupBy(type => type.GUID)
                            .ToDictionary(group => group.Key, group => new ActionDescription(group.First()));
                    }
                    return _serverActionTypes;
                }
            }
        }

        /// <summary>A concrete IAction class that can be made without arguments; a type that can't load here (a screen's) is none.</summary>
        private static bool IsActionType(Type type)
        {
            try
            {
                return type.IsClass && !type.IsAbstract && typeof(IAction).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null;
            }
            catch (Exception ex) when (ex is TypeLoadException || ex is System.IO.FileNotFoundException)
            {
                return false;
            }
        }
    }
}
