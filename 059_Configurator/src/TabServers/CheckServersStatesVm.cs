using Gardalor.Config;
using GUISDK.GuiEngine;

namespace Configurator.TabServers
{
    /// <summary>The window that checks each server of the config (CheckServersStates asks them in turn).</summary>
    [View(typeof(CheckServersStates))]
    internal class CheckServersStatesVm : ViewModelWithOkCancelOptions
    {
        public CheckServersStatesVm(string title, CommonConfig commonConfig)
            : base(title)
        {
            CommonConfig = commonConfig;
        }

        public CommonConfig CommonConfig { get; }
    }
}
