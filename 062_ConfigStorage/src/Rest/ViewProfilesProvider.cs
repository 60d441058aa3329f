using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using ConfigStorage.RequestProcessors.ServerSideCommandsProcessors.Profiles;

/// <summary>The views (maps of cameras on a grid) of the config that some group may see, each once.</summary>
internal class ViewProfilesProvider
{
    public List<Profile> GetProfiles(CommonConfig config)
    {
        var profileProvider = new ProfileProvider(config);
        return config.UserGroups.SelectMany(group => profileProvider.GetProfiles(group))
            .GroupBy(profile => profile.Id).Select(views => views.First()).ToList();
    }
}
