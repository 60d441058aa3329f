using System.Collections.Generic;

/// <summary>
/// The application host's registration context. Besides the modules it carries the edition
/// registrars (ServiceRegistrarBase) the modules add; the host runs them on the service container it
/// builds, so an edition's implementations replace the modules' mappings.
/// </summary>
public class RegistrationContext : IRegistrationContext, IModuleEnvironment
{
    public List<ServiceRegistrarBase> ServiceRegistrars { get; } = new List<ServiceRegistrarBase>();
}
