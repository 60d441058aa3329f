using System.Collections.Generic;
using System.Linq;

/// <summary>The camera models /configure/devicemanufacturers lists: each with its id, brand and model name.</summary>
internal class ChannelTypeInfoProvider
{
    private readonly ConfigProvider2 _configProvider;

    public ChannelTypeInfoProvider(ConfigProvider2 configProvider)
    {
        _configProvider = configProvider;
    }

    public List<object> GetChannelTypes()
    {
        return _configProvider.DeviceTypes.OrderBy(devType => devType.DevTypeBrandName).ThenBy(devType => devType.DevTypeModelName)
            .Select(devType => (object)new { ModelId = devType.Id, Brand = devType.DevTypeBrandName, Model = devType.DevTypeModelName }).ToList();
    }
}
