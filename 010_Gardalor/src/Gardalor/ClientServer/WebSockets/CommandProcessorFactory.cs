using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Gardalor.Network.WebSockets;

namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// Finds the [CommandProcessor] class of a command type in the loaded assemblies and creates it
    /// with the connection's controller and the server's services. A factory made by CreateInstance
    /// serves one connection: the services it hands its processors whose contract is registered
    /// Transient are made once for the connection, shared by its processors and disposed with it.
    /// </summary>
    internal class CommandProcessorFactory : IProcessorFactory, IService, IDisposable
    {
        private readonly IServiceLocator _serviceLocator;
        private readonly Dictionary<Type, object> _connectionServices = new Dictionary<Type, object>();

        public CommandProcessorFactory(IServiceLocator serviceLocator)
        {
            _serviceLocator = serviceLocator;
        }

        public IProcessorFactory CreateInstance()
        {
            return new CommandProcessorFactory(_serviceLocator);
        }

        public IActiveCommandProcessor Create(CommandType commandType, IConnectionController connectionController)
        {
            Type processorType = AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => !assembly.IsDynamic)
                .SelectMany(LoadableTypes)
                .FirstOrDefault(type => type.GetCustomAttribute<CommandProcessorAttribute>(false)?.CommandType == commandType
                                        && typeof(IActiveCommandProcessor).IsAssignableFrom(type));
            if (processorType == null)
            {
                throw new CommandProcessorNotFoundException("No processor for the command " + commandType);
            }
            var arguments = new List<object> { connectionController };
            lock (_connectionServices)
            {
                foreach (Type contract in processorType.GetConstructors().SelectMany(c => c.GetParameters()).Select(p => p.ParameterType).Where(IsTransient))
                {
                    object service;
                    if (!_connectionServices.TryGetValue(contract, out service))
                    {
                        _connectionServices[contract] = service = _serviceLocator.GetService(contract);
                    }
                    arguments.Add(service);
                }
            }
            return (IActiveCommandProcessor)((ServiceContainer)_serviceLocator).CreateInstance(processorType, arguments.ToArray());
        }

        public void Dispose()
        {
            lock (_connectionServices)
            {
                foreach (object service in _connectionServices.Values)
                {
                    (service as IDisposable)?.Dispose();
                }
                _connectionServices.Clear();
            }
        }

        private static bool IsTransient(Type contract)
        {
            return contract.GetCustomAttribute<ServiceRegModeAttribute>(false)?.RegMode == ServiceRegModeAttribute.Mode.Transient;
        }

        private static Type[] LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(type => type != null).ToArray();
            }
        }
    }
}
