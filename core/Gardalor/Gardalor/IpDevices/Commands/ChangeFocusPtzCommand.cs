using System;

namespace Gardalor.IpDevices.Commands
{
    /// <summary>Moves the focus near (positive steps) or far (negative steps).</summary>
    [Serializable, GardalorSerializable]
    public class ChangeFocusPtzCommand : PtzCommand
    {
        public ChangeFocusPtzCommand(int steps)
        {
            Steps = steps;
        }

        public int Steps { get; set; }
    }
}
