using Gardalor.IPDevice;

/// <summary>The camera models of the device types catalogue the config storage holds.</summary>
internal class StorageConfigProvider : ConfigProvider2
{
    public StorageConfigProvider(DevTypesManager devTypes)
        : base(devTypes)
    {
    }
}
