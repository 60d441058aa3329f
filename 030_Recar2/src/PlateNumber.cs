/*
 * Wraps a recognition decision as a read-only plate result. Each property reads through to the
 * decision on every access, and ToString returns the plate text.
 */
using System;
using Recar2.Algorithms;

namespace Recar2
{
    public class PlateNumber
    {
        protected readonly Decision _decision;

        public string Text
        {
            get { return _decision.Plate.Number; }
        }

        public string NumberType
        {
            get { return _decision.Plate.Stencil.ToString(); }
        }

        public Dalledor.Primitives.Rectangle Zone
        {
            get { return _decision.Plate.Region.ToBoundedRectangle(); }
        }

        public DateTime BestFrameTimeStamp
        {
            get { return _decision.BestFrame.TimeStamp; }
        }

        public double Reliability
        {
            get { return _decision.Estimate; }
        }

        internal PlateNumber(Decision decision)
        {
            // A null decision is rejected here, so the getters can dereference it without further
            // checks.
            Dalledor.Verify.Argument.IsNotNull(decision, "decision");
            _decision = decision;
        }
        public override string ToString()
        {
            return Text;
        }
    }
}
