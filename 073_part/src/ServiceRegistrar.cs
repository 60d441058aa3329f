/// <summary>
/// Binds four interfaces to their implementations in the service container. Pre-registration does
/// nothing, and RegisterServices maps the registry key provider, feature flags, product info and
/// edition updater.
/// </summary>
internal class ServiceRegistrar : ServiceRegistrarBase
{
    public override void ConfigurePreRegistration(PreRegistrationContext preRegistrationContext, RegistrationContext context)
    {
    }

    public override void RegisterServices(ServiceContainer container, RegistrationContext context)
    {
        container.Register<RegistryKeyProviderBase, UpdateRegistryKeyProvider>();
        container.Register<IFeatureFlags, FeatureFlags>();
        container.Register<IProductInfo, ProductInfoProvider>();
        container.Register<IProductEditionUpdater, ProductEditionUpdater>();
    }
}
