using System;
using System.Linq;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;

/// <summary>/configure/viewprofiles: the config's views, or the one the id names.</summary>
internal class ViewProfilesResource : RestResourceBase
{
    private readonly Guid _profileId;
    private readonly ViewProfilesProvider _provider;

    public ViewProfilesResource(Guid profileId, ViewProfilesProvider provider)
    {
        _profileId = profileId;
        _provider = provider;
    }

    public override object Get(CommonConfig config)
    {
        var profiles = _provider.GetProfiles(config);
        if (_profileId == Guid.Empty)
        {
            return profiles;
        }
        var profile = profiles.FirstOrDefault(view => view.Id == _profileId);
        if (profile == null)
        {
            throw new RestNotFoundException();
        }
        return profile;
    }
}
