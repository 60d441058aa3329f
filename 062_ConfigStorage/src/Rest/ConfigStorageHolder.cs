using Gardalor.IPDevice;

/// <summary>Gives the device types catalogue of the server program (DeviceTypes.json beside it).</summary>
internal static class ConfigStorageHolder
{
    public static DevTypesManager GetStorage()
    {
        return DevTypesManager.GetInstance();
    }
}
