namespace Gardalor
{
    /// <summary>Makes the program's decoded video provider.</summary>
    public interface IDecodedVideoProviderCreator
    {
        IDecodedVideoProvider CreateProvider();
    }
}
