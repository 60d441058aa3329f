namespace Gardalor
{
    /// <summary>Which services settings a product type hides.</summary>
    public class ProductTypeServices : IProductTypeServices
    {
        private readonly bool _isServicesSettingsHidden;
        private readonly bool _isServicesConnectionHidden;

        public ProductTypeServices(bool isServicesSettingsHidden, bool isServicesConnectionHidden)
        {
            _isServicesSettingsHidden = isServicesSettingsHidden;
            _isServicesConnectionHidden = isServicesConnectionHidden;
        }

        public bool IsServicesSettingsHidden()
        {
            return _isServicesSettingsHidden;
        }

        public bool IsServicesConnectionHidden()
        {
            return _isServicesConnectionHidden;
        }
    }
}
