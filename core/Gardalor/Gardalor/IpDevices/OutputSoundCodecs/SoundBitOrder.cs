namespace Gardalor.IpDevices.OutputSoundCodecs
{
    /// <summary>How the code words of an ADPCM codec are packed into bytes.</summary>
    public enum SoundBitOrder
    {
        BigEndian,
        LittleEndian
    }
}
