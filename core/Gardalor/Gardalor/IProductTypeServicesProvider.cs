namespace Gardalor
{
    /// <summary>The services of the product type the program runs as.</summary>
    public interface IProductTypeServicesProvider
    {
        IProductTypeServices GetServices();
    }
}
