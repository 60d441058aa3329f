using Gardalor.Server;

/// <summary>
/// Модуль, задающий тип установки сервера
/// </summary>
public class InstallationModule : ModuleBase
{
    /// <summary>
    /// Регистрирует вложенные модули.
    /// </summary>
    /// <param name="registry">Реестр модулей</param>
    /// <param name="context">Контекст регистрации</param>
    public override void RegisterModules(IModuleRegistry registry, IRegistrationContext context)
    {
        // Registering ClientServerModule here pulls in all the modules, mappings and processors it
        // registers in turn.
        registry.Register<ClientServerModule>();
    }

    /// <summary>
    /// Регистрирует экземпляры.
    /// </summary>
    /// <param name="registry">Реестр соответствий типов</param>
    /// <param name="context">Контекст регистрации</param>
    public override void RegisterInstances(ITypeMapRegistry registry, IRegistrationContext context)
    {
        // The installation type is fixed to Lite here and registered as a single ready instance,
        // not a mapped type.
        registry.RegisterInstance<IInstallationConfig>(new InstallationTypeOption(InstallationTypes.Lite));//Устанавливает тип конфигурации
        // The edition's own registrar (073_part's ServiceRegistrar) registers the edition's services.
        ServerAssemblies.AddEditionRegistrars((RegistrationContext)context);
    }

    /// <summary>
    /// Конструктор класса <see cref="InstallationModule"/>.
    /// </summary>
    public InstallationModule()
    {
    }
}
