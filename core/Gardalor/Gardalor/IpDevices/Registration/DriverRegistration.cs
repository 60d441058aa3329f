namespace Gardalor.IpDevices.Registration
{
    /// <summary>What the driver of a device model does for the server: here, tell the model's sound output codec.</summary>
    public class DriverRegistration
    {
        public DriverRegistration(DevType_RegInfo devType)
        {
            GetOutputSoundCodec = connectionParameters => devType.HasOutputSound ? devType.SupportedOutputSoundCodec : null;
        }

        public GetOutputSoundCodec GetOutputSoundCodec { get; }
    }
}
