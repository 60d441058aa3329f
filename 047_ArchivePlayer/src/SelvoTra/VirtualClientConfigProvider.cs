using Gardalor.Config;
using Gardalor.GUI.Common.ClientConfig;

namespace SelvoTra
{
    /// <summary>The player's configs: the common config of its own reader.</summary>
    internal class VirtualClientConfigProvider : IClientConfigsProvider
    {
        private readonly ICommonConfigReader _commonConfigReader;

        public VirtualClientConfigProvider(ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        public CommonConfig CommonConfig => _commonConfigReader.GetCommonConfig();
    }
}
