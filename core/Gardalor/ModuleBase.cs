/// <summary>
/// A unit of registration for the application host (AppHostFactory): a module names the modules it
/// needs, maps service types to their implementations, registers ready instances and the request
/// processors it brings. The host walks the modules once each, the nested ones first.
/// </summary>
public abstract class ModuleBase
{
    public virtual void RegisterModules(IModuleRegistry registry, IRegistrationContext context)
    {
        if (registry is IModuleRegistrator)
        {
            RegisterSubModules((IModuleRegistrator)registry, context as IModuleEnvironment);
        }
    }

    public virtual void RegisterTypeMappings(ITypeMapRegistry registry, IRegistrationContext context)
    {
        if (registry is IServiceRegistrator)
        {
            RegisterServices((IServiceRegistrator)registry, context as IModuleEnvironment);
        }
    }

    /// <summary>The archive player's form of RegisterModules.</summary>
    public virtual void RegisterSubModules(IModuleRegistrator moduleRegistrator, IModuleEnvironment environment)
    {
    }

    /// <summary>The archive player's form of RegisterTypeMappings.</summary>
    public virtual void RegisterServices(IServiceRegistrator serviceRegistrator, IModuleEnvironment environment)
    {
    }

    public virtual void RegisterInstances(ITypeMapRegistry registry, IRegistrationContext context)
    {
    }

    public virtual void RegisterProcessors(IProcessorRegistry registry, IRegistrationContext context)
    {
    }
}
