using System;
using Gardalor.IpDevices.Commands;

namespace Gardalor.IpDevices.Commands.PTZ.Feature
{
    /// <summary>Switches the camera's back-light compensation on or off.</summary>
    [Serializable, GardalorSerializable]
    public class BackLightModePtzCommand : PtzCommand
    {
        public BackLightModePtzCommand(bool isOn)
        {
            IsOn = isOn;
        }

        public bool IsOn { get; set; }
    }
}
