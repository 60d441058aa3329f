using Gardalor;

/// <summary>
/// Registers the services of a product edition: the host first calls ConfigurePreRegistration, then
/// RegisterServices on the service container it built from the modules.
/// </summary>
public abstract class ServiceRegistrarBase
{
    public virtual void ConfigurePreRegistration(PreRegistrationContext preRegistrationContext, RegistrationContext context)
    {
    }

    public abstract void RegisterServices(ServiceContainer container, RegistrationContext context);
}
