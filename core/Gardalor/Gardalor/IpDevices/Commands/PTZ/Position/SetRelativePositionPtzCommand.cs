using System;
using Gardalor.IpDevices.Commands;

namespace Gardalor.IpDevices.Commands.PTZ.Position
{
    /// <summary>Turns the camera by the pan and tilt (degrees) and zoom given.</summary>
    [Serializable, GardalorSerializable]
    public class SetRelativePositionPtzCommand : PtzCommand
    {
        public SetRelativePositionPtzCommand(int pan, int tilt, int zoom)
        {
            Pan = pan;
            Tilt = tilt;
            Zoom = zoom;
        }

        public int Pan { get; set; }

        public int Tilt { get; set; }

        public int Zoom { get; set; }
    }
}
