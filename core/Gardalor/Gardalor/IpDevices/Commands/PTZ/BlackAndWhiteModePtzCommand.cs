using System;
using Gardalor.IpDevices.Commands;

namespace Gardalor.IpDevices.Commands.PTZ
{
    /// <summary>Switches the camera's black-and-white mode on or off.</summary>
    [Serializable, GardalorSerializable]
    public class BlackAndWhiteModePtzCommand : PtzCommand
    {
        public BlackAndWhiteModePtzCommand(bool isOn)
        {
            IsOn = isOn;
        }

        public bool IsOn { get; set; }
    }
}
