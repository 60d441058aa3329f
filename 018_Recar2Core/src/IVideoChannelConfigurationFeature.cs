using Dalledor.Storage;

namespace Recar2.Core
{
    /// <summary>A channel feature with stored settings.</summary>
    internal interface IVideoChannelConfigurationFeature
    {
        void Load(IObjectStorageReader reader);

        void Save(IObjectStorageWriter writer);

        void SetDefaults();
    }
}
