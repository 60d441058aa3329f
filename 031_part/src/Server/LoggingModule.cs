using Gardalor;

/// <summary>
/// The server's log (AppLog) and the JSON converter the plug-ins are handed.
/// </summary>
public class LoggingModule : ModuleBase
{
    public override void RegisterTypeMappings(ITypeMapRegistry registry, IRegistrationContext context)
    {
        registry.Map<IJsonConverter, NewtonsoftJsonConverter>();
    }

    public override void RegisterInstances(ITypeMapRegistry registry, IRegistrationContext context)
    {
        registry.RegisterInstance(AppLog.Manager);
    }
}
