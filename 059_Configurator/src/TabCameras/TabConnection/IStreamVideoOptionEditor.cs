/*
 * Configures the video options of one stream type for a given brand name.
 */
using Gardalor;

namespace Configurator.TabCameras.TabConnection
{
    internal interface IStreamVideoOptionEditor
    {
        void ConfigureStreamVideoOptions(StreamTypes streamType, string brandName);
    }
}
