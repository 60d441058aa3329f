using System;
using Gardalor.IpDevices.Commands;

namespace Gardalor.IpDevices.Commands.PTZ.Iris
{
    /// <summary>Switches the camera to automatic iris.</summary>
    [Serializable, GardalorSerializable]
    public class SetAutoIrisPtzCommand : PtzCommand
    {
        public SetAutoIrisPtzCommand()
        {
        }
    }
}
