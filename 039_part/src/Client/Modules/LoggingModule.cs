using Gardalor;

/// <summary>The client's log.</summary>
internal class LoggingModule : ServiceModule
{
    public override void RegisterServices(ServiceBinder services, BindingContext context)
    {
        services.BindInstance<IMcLogMgr>(AppLog.Manager);
        services.Bind<IJsonConverter, NewtonsoftJsonConverter>();
    }
}
