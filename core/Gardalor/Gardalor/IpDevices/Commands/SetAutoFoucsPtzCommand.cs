using System;

namespace Gardalor.IpDevices.Commands
{
    /// <summary>Switches the camera to automatic focus.</summary>
    [Serializable, GardalorSerializable]
    public class SetAutoFoucsPtzCommand : PtzCommand
    {
        public SetAutoFoucsPtzCommand()
        {
        }
    }
}
