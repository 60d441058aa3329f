namespace Gardalor
{
    /// <summary>
    /// The client's form of a module: it adds modules to a ModuleRegistry and binds services with a
    /// ServiceBinder; the host sees it as any other ModuleBase.
    /// </summary>
    public abstract class ServiceModule : ModuleBase
    {
        public virtual void RegisterModules(ModuleRegistry modules, BindingContext context)
        {
        }

        public virtual void RegisterServices(ServiceBinder services, BindingContext context)
        {
        }

        public sealed override void RegisterModules(IModuleRegistry registry, IRegistrationContext context)
        {
            RegisterModules((ModuleRegistry)registry, (BindingContext)context);
        }

        public sealed override void RegisterTypeMappings(ITypeMapRegistry registry, IRegistrationContext context)
        {
            RegisterServices((ServiceBinder)registry, (BindingContext)context);
        }
    }
}
