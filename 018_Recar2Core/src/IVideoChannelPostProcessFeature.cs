using Dalledor.Video;

namespace Recar2.Core
{
    /// <summary>A channel feature told of each frame after it is handed on.</summary>
    internal interface IVideoChannelPostProcessFeature
    {
        void OnMatrixUpdated(MatrixUpdatedEventArgs e);
    }
}
