using System;

namespace Gardalor.InputControllers
{
    /// <summary>The input controller's hat switch moved.</summary>
    public class PointOfViewEventArg : EventArgs
    {
        public PointOfViewEventArg(PointOfView pointOfView)
        {
            PointOfView = pointOfView;
        }

        public PointOfView PointOfView { get; }
    }
}
