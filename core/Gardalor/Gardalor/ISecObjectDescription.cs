using System.Collections.Generic;

namespace Gardalor
{
    /// <summary>
    /// A folder of the configuration's channels tree.
    /// </summary>
    public interface ISecObjectDescription : ISecObjectOrChanelDescription
    {
        /// <summary>
        /// The channels of this folder and of all folders under it.
        /// </summary>
        IEnumerable<IChannelDescription> GetAllChildrenChannelDescriptions();
    }
}
