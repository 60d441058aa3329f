using System;

namespace Gardalor.Config
{
    /// <summary>Gives the program's current common config.</summary>
    public interface ICommonConfigReader
    {
        /// <summary>Throws CommonConfigNotFoundException while there is none.</summary>
        CommonConfig GetCommonConfig();

        /// <summary>Raised after the common config on the server changed.</summary>
        event Action ConfigOnServerChanged;
    }
}
