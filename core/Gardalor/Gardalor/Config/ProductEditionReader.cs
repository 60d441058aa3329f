namespace Gardalor.Config
{
    /// <summary>The edition of the system the program is connected to, as its common config tells it.</summary>
    public class ProductEditionReader
    {
        private readonly ICommonConfigReader _commonConfigReader;

        public ProductEditionReader(ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        public ProductEditions ProductEdition => _commonConfigReader.GetCommonConfig().ProductEdition;
    }
}
