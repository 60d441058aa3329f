using System.Linq;
using Gardalor.Config;

namespace Gardalor.CloudIntegration.Common
{
    /// <summary>Gives a group the rights of another as well: a right either group has, the result has.</summary>
    public class RightsMerger
    {
        public void MergeRightsFromGroup(UserGroup group, UserGroup attachableGroup)
        {
            group.CanConfigure |= attachableGroup.CanConfigure;
            group.CanChangePassword |= attachableGroup.CanChangePassword;
            group.CanConfigureVideowall |= attachableGroup.CanConfigureVideowall;
            group.CanBrowsingVideowall |= attachableGroup.CanBrowsingVideowall;
            group.MessengerCanSendMessages |= attachableGroup.MessengerCanSendMessages;
            group.MessengerCanReceiveMessages |= attachableGroup.MessengerCanReceiveMessages;
            group.CanAccessArchiveMarks |= attachableGroup.CanAccessArchiveMarks;
            group.CanAccessArchiveEpisodes |= attachableGroup.CanAccessArchiveEpisodes;
            group.AllowedSecMaps = group.AllowedSecMaps.Union(attachableGroup.AllowedSecMaps).ToList();
            group.ForbiddenAnaliticModules = group.ForbiddenAnaliticModules.Intersect(attachableGroup.ForbiddenAnaliticModules).ToList();
        }
    }
}
