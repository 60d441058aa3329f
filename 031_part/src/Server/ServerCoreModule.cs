using System;
using System.Linq;
using System.Reflection;
using Gardalor;

/// <summary>
/// The server's core: every class the server's parts mark as IService is mapped to itself and to the
/// interfaces it offers, so the host creates it and starts it; and the plug-in host that loads the
/// server's plug-ins.
/// </summary>
public class ServerCoreModule : ModuleBase
{
    private static readonly MethodInfo MapMethod = typeof(ITypeMapRegistry).GetMethod("Map");

    public override void RegisterTypeMappings(ITypeMapRegistry registry, IRegistrationContext context)
    {
        foreach (Type service in ServerAssemblies.ConcreteTypes(ServerAssemblies.Current).Where(type => typeof(IService).IsAssignableFrom(type)))
        {
            Map(registry, service, service);
            foreach (Type contract in service.GetInterfaces().Where(IsServiceContract))
            {
                Map(registry, contract, service);
            }
        }
        registry.Map<IPluginHost, PluginHost>();
    }

    private static bool IsServiceContract(Type contract)
    {
        return contract != typeof(IService) && contract != typeof(IStartable) && !contract.ContainsGenericParameters
               && !(contract.Namespace ?? string.Empty).StartsWith("System", StringComparison.Ordinal);
    }

    private static void Map(ITypeMapRegistry registry, Type service, Type implementation)
    {
        MapMethod.MakeGenericMethod(service, implementation).Invoke(registry, null);
    }
}
