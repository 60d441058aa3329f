using Gardalor.Config;
using ConfigStorage.Rest.Configure.Objects.Channels.PeopleCounting;

/// <summary>A channel's people counter as /configure/channels/{id}/peoplecounter gives and takes it: whether its analyst is attached.</summary>
internal class PeopleCounterSettingsMapper
{
    private static readonly System.Guid PeopleCounterAnalystId = LicenseCheckHelper.GetLicElementAnalyticId(CountedLicElements.PeopleCounter);

    public RestPeopleCounterSettings ToRestPeopleCounterSettings(SecChannel channel)
    {
        return new RestPeopleCounterSettings { Enabled = channel.AttachedAnalysts.Contains(PeopleCounterAnalystId) };
    }

    public void ModifySecChannel(SecChannel channel, RestPeopleCounterSettings settings)
    {
        if (settings == null || !settings.Enabled.HasValue)
        {
            return;
        }
        channel.AttachedAnalysts.Remove(PeopleCounterAnalystId);
        if (settings.Enabled.Value)
        {
            channel.AttachedAnalysts.Add(PeopleCounterAnalystId);
        }
    }
}
