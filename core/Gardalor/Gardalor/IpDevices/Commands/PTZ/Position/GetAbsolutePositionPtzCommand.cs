using System;
using Gardalor.IpDevices.Commands;

namespace Gardalor.IpDevices.Commands.PTZ.Position
{
    /// <summary>Asks the camera for its position; it answers with a CameraAbsolutePositionPtzEvent.</summary>
    [Serializable, GardalorSerializable]
    public class GetAbsolutePositionPtzCommand : PtzCommand
    {
        public GetAbsolutePositionPtzCommand()
        {
        }
    }
}
