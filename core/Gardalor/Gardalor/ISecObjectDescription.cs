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
        List<IChannelDescription> GetAllChildrenChannelDescriptions();

        /// <summary>The folder's own channels.</summary>
        IEnumerable<IChannelDescription> Channels { get; }

        /// <summary>The folders right under this one.</summary>
        IEnumerable<ISecObjectDescription> ChildObject { get; }
    }
}
