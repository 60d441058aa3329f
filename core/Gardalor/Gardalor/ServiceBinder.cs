using System;
using System.Collections.Generic;

namespace Gardalor
{
    /// <summary>
    /// Collects what the modules bind: service type to implementation type (a later binding of a
    /// service type replaces an earlier one), ready instances, and request processor types.
    /// </summary>
    public class ServiceBinder : ITypeMapRegistry, IProcessorRegistry, IServiceRegistrator
    {
        public Dictionary<Type, Type> Mappings { get; } = new Dictionary<Type, Type>();

        public Dictionary<Type, object> Instances { get; } = new Dictionary<Type, object>();

        public List<Type> Processors { get; } = new List<Type>();

        public void Bind<TService, TImplementation>() where TImplementation : TService
        {
            Map<TService, TImplementation>();
        }

        public void Register<TService, TImplementation>() where TImplementation : TService
        {
            Map<TService, TImplementation>();
        }

        public void BindInstance<TService>(TService instance)
        {
            RegisterInstance(instance);
        }

        public void Map<TService, TImplementation>() where TImplementation : TService
        {
            Instances.Remove(typeof(TService));
            Mappings[typeof(TService)] = typeof(TImplementation);
        }

        public void RegisterInstance<TService>(TService instance)
        {
            Mappings.Remove(typeof(TService));
            Instances[typeof(TService)] = instance;
        }

        void IProcessorRegistry.Register<TProcessor>()
        {
            if (!Processors.Contains(typeof(TProcessor)))
            {
                Processors.Add(typeof(TProcessor));
            }
        }
    }
}
