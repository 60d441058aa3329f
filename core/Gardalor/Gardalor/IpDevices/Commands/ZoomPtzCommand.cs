using System;

namespace Gardalor.IpDevices.Commands
{
    /// <summary>Zooms in (positive steps) or out (negative steps).</summary>
    [Serializable, GardalorSerializable]
    public class ZoomPtzCommand : PtzCommand
    {
        public ZoomPtzCommand(int steps)
        {
            Steps = steps;
        }

        public int Steps { get; set; }
    }
}
