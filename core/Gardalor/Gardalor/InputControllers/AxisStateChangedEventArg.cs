using System;
using System.Collections.Generic;

namespace Gardalor.InputControllers
{
    /// <summary>The input controller's axes moved: each axis's deflection, from -1 to 1 (0 at rest).</summary>
    public class AxisStateChangedEventArg : EventArgs
    {
        public AxisStateChangedEventArg(Dictionary<InputControllerAxis, double> axisStates)
        {
            AxisStates = axisStates;
        }

        public Dictionary<InputControllerAxis, double> AxisStates { get; }
    }
}
