using System;

namespace Gardalor.Config
{
    /// <summary>An input or output of a camera placed on a plan, with its name and the size and turn of its mark.</summary>
    public abstract class PlansUserControl : PlansElement
    {
        public string Name { get; set; }

        public Guid ChannelId { get; set; }

        /// <summary>The id of the plan the element stands on.</summary>
        public Guid plan { get; set; }

        public double angle { get; set; }

        public double width { get; set; }

        public double height { get; set; }
    }
}
