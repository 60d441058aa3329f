using System;

namespace Gardalor
{
    /// <summary>Makes the program's decoded video provider.</summary>
    public interface IDecodedVideoProviderCreator : IDisposable
    {
        IDecodedVideoProvider CreateProvider();

        /// <summary>A creator on the same decoding service whose distributors keep no frames waiting.</summary>
        IDecodedVideoProviderCreator CreateWithoutQueue();
    }
}
