using Gardalor.Config;

namespace Gardalor.GUI.Gis.StateManager
{
    /// <summary>The config a map works on.</summary>
    public class CommonConfigHolder
    {
        public CommonConfigHolder(CommonConfig commonConfig)
        {
            CommonConfig = commonConfig;
        }

        public CommonConfig CommonConfig { get; }
    }
}
