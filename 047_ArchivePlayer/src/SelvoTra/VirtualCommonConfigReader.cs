using System;
using Gardalor.Config;

namespace SelvoTra
{
    /// <summary>The player's common config: made here (no server gives one); it lists the channels of the archive open.</summary>
    internal class VirtualCommonConfigReader : ICommonConfigReader
    {
        private readonly CommonConfig _commonConfig = new CommonConfig();

        public event Action ConfigOnServerChanged;

        public CommonConfig GetCommonConfig()
        {
            return _commonConfig;
        }
    }
}
