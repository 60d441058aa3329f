/// <summary>
/// Where a module maps service types to implementations and registers ready instances.
/// All service types mapped to one implementation type share its single instance.
/// </summary>
public interface ITypeMapRegistry
{
    void Map<TService, TImplementation>() where TImplementation : TService;

    void RegisterInstance<TService>(TService instance);
}
