using System;
using Gardalor.IpDevices.Commands;

namespace Gardalor.IpDevices.Commands.PTZ.Feature
{
    /// <summary>Switches the camera's infrared light on or off and keeps that state in its settings.</summary>
    [Serializable, GardalorSerializable]
    public class SwitchInfraredLightPtzCommandWithSettingState : PtzCommand
    {
        public SwitchInfraredLightPtzCommandWithSettingState(bool isOn)
        {
            IsOn = isOn;
        }

        public bool IsOn { get; set; }
    }
}
