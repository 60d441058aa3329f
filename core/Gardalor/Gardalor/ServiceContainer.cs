using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Gardalor
{
    /// <summary>
    /// The application host's service locator. A service type resolves to its registered instance, or to
    /// the single instance of its mapped implementation type (so every service type mapped to one
    /// implementation shares that instance); an unmapped class resolves to its own single instance.
    /// Instances are built through their public constructor with the most parameters, each parameter
    /// taken from the locator. Dispose disposes the created instances, the last created first.
    /// </summary>
    public class ServiceContainer : IServiceLocator, IDisposable
    {
        private readonly Dictionary<Type, Type> _mappings;
        private readonly Dictionary<Type, object> _instances;
        private readonly Dictionary<Type, object> _singletons = new Dictionary<Type, object>();
        private readonly List<object> _created = new List<object>();
        private readonly HashSet<Type> _underConstruction = new HashSet<Type>();
        private readonly object _sync = new object();

        public ServiceContainer(ServiceBinder binder)
        {
            _mappings = new Dictionary<Type, Type>(binder.Mappings);
            _instances = new Dictionary<Type, object>(binder.Instances);
            _instances[typeof(IServiceLocator)] = this;
        }

        public object GetService(Type serviceType)
        {
            lock (_sync)
            {
                object instance;
                if (_instances.TryGetValue(serviceType, out instance))
                {
                    return instance;
                }
                Type implementationType;
                if (!_mappings.TryGetValue(serviceType, out implementationType))
                {
                    if (serviceType.IsInterface || serviceType.IsAbstract)
                    {
                        throw new InvalidOperationException("No implementation is registered for " + serviceType.FullName);
                    }
                    implementationType = serviceType;
                }
                if (IsTransient(serviceType))
                {
                    return Create(implementationType);
                }
                if (!_singletons.TryGetValue(implementationType, out instance))
                {
                    instance = Create(implementationType);
                    _singletons[implementationType] = instance;
                    _created.Add(instance);
                }
                return instance;
            }
        }

        /// <summary>
        /// Maps a service type to its implementation on the built container (the edition registrars do,
        /// before anything is resolved); the mapping replaces the modules' one.
        /// </summary>
        public void Register<TService, TImplementation>() where TImplementation : TService
        {
            lock (_sync)
            {
                _instances.Remove(typeof(TService));
                _mappings[typeof(TService)] = typeof(TImplementation);
            }
        }

        /// <summary>The implementation types the modules mapped service types to.</summary>
        public IEnumerable<Type> MappedImplementationTypes
        {
            get
            {
                lock (_sync)
                {
                    return _mappings.Values.Distinct().ToList();
                }
            }
        }

        public T GetService<T>()
        {
            return (T)GetService(typeof(T));
        }

        public T Get<T>()
        {
            return GetService<T>();
        }

        public T Resolve<T>()
        {
            return GetService<T>();
        }

        /// <summary>
        /// A new instance on every call, which the locator does not keep: each constructor parameter is
        /// taken from the given arguments when one fits its type, else from the locator.
        /// </summary>
        public object CreateInstance(Type type, params object[] arguments)
        {
            lock (_sync)
            {
                return Create(type, arguments);
            }
        }

        private object Create(Type implementationType, object[] given = null)
        {
            if (!_underConstruction.Add(implementationType))
            {
                throw new InvalidOperationException("Circular dependency while creating " + implementationType.FullName);
            }
            try
            {
                // A constructor that takes plain values (a name, a number) is for callers that give them.
                ConstructorInfo constructor = implementationType.GetConstructors()
                    .Where(c => c.GetParameters().All(p => !(p.ParameterType.IsPrimitive || p.ParameterType == typeof(string))
                                                           || given != null && given.Any(p.ParameterType.IsInstanceOfType)))
                    .OrderByDescending(c => c.GetParameters().Length)
                    .FirstOrDefault();
                if (constructor == null)
                {
                    throw new InvalidOperationException(implementationType.FullName + " has no public constructor");
                }
                object[] arguments = constructor.GetParameters()
                    .Select(p => given?.FirstOrDefault(p.ParameterType.IsInstanceOfType) ?? GetService(p.ParameterType)).ToArray();
                return constructor.Invoke(arguments);
            }
            finally
            {
                _underConstruction.Remove(implementationType);
            }
        }

        /// <summary>A contract marked [ServiceRegMode(Transient)] gets a new instance on each resolution.</summary>
        private static bool IsTransient(Type serviceType)
        {
            var mode = (ServiceRegModeAttribute)Attribute.GetCustomAttribute(serviceType, typeof(ServiceRegModeAttribute), false);
            return mode != null && mode.RegMode == ServiceRegModeAttribute.Mode.Transient;
        }

        public void Dispose()
        {
            List<object> created;
            lock (_sync)
            {
                created = new List<object>(_created);
                _created.Clear();
                _singletons.Clear();
            }
            for (int i = created.Count - 1; i >= 0; i--)
            {
                (created[i] as IDisposable)?.Dispose();
            }
        }
    }
}
