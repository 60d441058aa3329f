using System;

namespace Gardalor.Config
{
    /// <summary>A link from the plan to another plan (target_plan), paired with the link there whose id is id2.</summary>
    public class PlansCoordLink : PlansElement
    {
        public int id2 { get; set; }

        public Guid target_plan { get; set; }

        /// <summary>The distance between the two linked places.</summary>
        public double distance { get; set; }
    }
}
