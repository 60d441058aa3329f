using Gardalor;
/// <summary>The data the client's reports read.</summary>
internal class ReportsModule : ServiceModule
{
    public override void RegisterServices(ServiceBinder services, BindingContext context)
    {
        services.Bind<IArchiveDataSourceProvider, ArchiveDataSourceProvider>();
    }
}
