using System;
using Gardalor.Config;

namespace Configurator.Common
{
    /// <summary>The configurator's common config: the one received at sign-in (and after each apply), for the services that read it.</summary>
    internal class ConfiguratorCommonConfigReader : ICommonConfigReader
    {
        private CommonConfig _commonConfig;

        public event Action ConfigOnServerChanged;

        public CommonConfig GetCommonConfig()
        {
            if (_commonConfig == null)
            {
                throw new CommonConfigNotFoundException();
            }
            return _commonConfig;
        }

        /// <summary>A config set again tells the readers that the config on the server changed.</summary>
        public void SetCommonConfig(CommonConfig commonConfig)
        {
            bool isUpdate = _commonConfig != null;
            _commonConfig = commonConfig;
            if (isUpdate)
            {
                ConfigOnServerChanged?.Invoke();
            }
        }
    }
}
