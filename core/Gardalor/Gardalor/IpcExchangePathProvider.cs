namespace Gardalor
{
    /// <summary>The folder the program's processes exchange notices through.</summary>
    public class IpcExchangePathProvider
    {
        public IpcExchangePathProvider(string configPaths)
        {
            ExchangeFolder = configPaths;
        }

        public string ExchangeFolder { get; }
    }
}
