namespace Gardalor
{
    /// <summary>What the product type shows of the services settings.</summary>
    public interface IProductTypeServices
    {
        bool IsServicesSettingsHidden();

        bool IsServicesConnectionHidden();
    }
}
