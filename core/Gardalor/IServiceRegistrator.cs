/// <summary>
/// Where a module of the archive player maps service types to implementations.
/// </summary>
public interface IServiceRegistrator
{
    void Register<TService, TImplementation>() where TImplementation : TService;
}
