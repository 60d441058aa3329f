using System;

namespace Gardalor.Config
{
    /// <summary>Something placed on a plan: its id within the plan and its centre, in image pixels.</summary>
    public abstract class PlansElement : ICloneable
    {
        public int id { get; set; }

        public double abscissa { get; set; }

        public double ordinata { get; set; }

        /// <summary>A copy that shares nothing with this element.</summary>
        public object Clone()
        {
            return this.DeepCopy();
        }
    }
}
