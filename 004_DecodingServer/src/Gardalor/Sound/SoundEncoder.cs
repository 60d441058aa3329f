namespace Gardalor.Sound
{
    /// <summary>An encoder of the sound sent to a device, in portions of about the size the device wants.</summary>
    public abstract class SoundEncoder
    {
        protected SoundEncoder(int desiredCompressedPortionSize)
        {
            DesiredCompressedPortionSize = desiredCompressedPortionSize;
        }

        public int DesiredCompressedPortionSize { get; }
    }
}
