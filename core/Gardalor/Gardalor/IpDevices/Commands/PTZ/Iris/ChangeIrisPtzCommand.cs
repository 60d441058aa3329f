using System;
using Gardalor.IpDevices.Commands;

namespace Gardalor.IpDevices.Commands.PTZ.Iris
{
    /// <summary>Opens (positive steps) or closes (negative steps) the iris.</summary>
    [Serializable, GardalorSerializable]
    public class ChangeIrisPtzCommand : PtzCommand
    {
        public ChangeIrisPtzCommand(int steps)
        {
            Steps = steps;
        }

        public int Steps { get; set; }
    }
}
