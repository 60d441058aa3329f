using System.Linq;

namespace Gardalor
{
    /// <summary>The services of the full product: its services settings and services connection are shown.</summary>
    public class ProductTypeServicesProvider : IProductTypeServicesProvider
    {
        private readonly Config.ICommonConfigReader _commonConfigReader;

        public ProductTypeServicesProvider()
        {
        }

        /// <summary>A program's provider, that also tells the features the licence of its system leaves out.</summary>
        public ProductTypeServicesProvider(Config.ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        /// <summary>
        /// The features the licence of the system signed in to leaves out: its servers share one licence's
        /// features, so the first server's tell them; a system without servers leaves none out.
        /// </summary>
        public DisabledFeaturesInfo CreateChartData()
        {
            Config.SecServer server = _commonConfigReader?.GetCommonConfig().Servers.FirstOrDefault();
            return server == null ? new DisabledFeaturesInfo() : server.LicParams.GetDisabledFeaturesInfo();
        }

        public IProductTypeServices GetServices()
        {
            return new ProductTypeServices(false, false);
        }
    }
}
