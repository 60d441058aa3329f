/*
 * Gives the profile view models one place to read and change a CommonConfig: layouts (SecMap),
 * layout sequences (SecMapsSwitcher), channel bindings within a layout, and which user groups may
 * use a layout. Every method forwards to the config given to the constructor, so all changes land
 * on that shared object and nothing here saves them separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Common;
using Gardalor.Config;
using Configurator.TabProfiles.Profiles;

namespace Configurator.TabProfiles
{
    internal class ProfilesProvider
    {
        private readonly CommonConfig _commonConfig;

        public ProfilesProvider(CommonConfig commonConfig)
        {
            _commonConfig = commonConfig;
        }
        
        public List<SecMapsSwitcher> GetSecMapsSwitchers()
        {
            // ToList returns a new list, so adding to it or removing from it leaves the config's
            // collection unchanged.
            return _commonConfig.SecMapsSwitchers.ToList();
        }

        public List<SecMap> GetCurrentUserSecMaps()
        {
            // With no logged-in user the result is an empty list, not null.
            if (UserSession.CurrentUser != null)
            {
                return _commonConfig.GetUsersGroupSecMaps(UserSession.CurrentUser.Group.Id);
            }
            return new List<SecMap>();
        }

        /// <summary>
        /// This is an iterator method, so nothing runs until the result is enumerated, and each
        /// enumeration reads the bindings as they are at that moment. For every channel whose
        /// binding contains the layout, it yields the channel with its index in that layout.
        /// </summary>
        public IEnumerable<IndexToSecChannel> GetCheckedSecChannelsWithIndexesBySecMapId(SecMap secMap)
        {
            foreach (var channelId in _commonConfig.ChannelsBindings.Keys)
            {
                if (_commonConfig.ChannelsBindings[channelId].MapContainsSecMap(secMap))
                {
                    SecChannel secChannel = _commonConfig.ChannelsConfig.GetChannel(channelId);
                    int secChannelIndex = _commonConfig.ChannelsBindings[channelId].MapIndexBySecMap(secMap);

                    yield return new IndexToSecChannel(secChannelIndex, secChannel);
                }
            }
        }

        public ISecObjectDescription GetRootShellDescription()
        {
            // Null when the config has no channel configuration.
            return _commonConfig.ChannelsConfig?.RootSecObject;
        }

        public IEnumerable<UserGroup> GetUserGroups()
        {
            return _commonConfig.UserGroups;
        }

        public bool IsProfileForUserGroupActive(Guid profileId, Guid userGroupId)
        {
            // An unknown profile id gives false rather than an error.
            var secMap = _commonConfig.SecMaps.FirstOrDefault(map => map.Id == profileId);

            if (secMap == null)
            {
                return false;
            }

            return (_commonConfig.UserGroupHasSecMap(userGroupId, secMap));
        }

        public void SetProfileAvailabilityForUserGroup(Guid profileId, Guid userGroupId, bool isAvailable)
        {
            // An unknown profile id is ignored without any error.
            var secMap = _commonConfig.SecMaps.FirstOrDefault(map => map.Id == profileId);

            if (secMap == null)
            {
                return;
            }

            if (isAvailable)
            {
                _commonConfig.AllowSecMap(userGroupId, secMap);
                return;
            }

            _commonConfig.ForbidSecMap(userGroupId, secMap);
        }

        public List<SecChannel> GetAllowedSecChannels()
        {
            var channelConfig = _commonConfig.ChannelsConfig;
            if (channelConfig == null)
            {
                // Returns null here rather than an empty list, so callers must check for it.
                return null;
            }
            return channelConfig.SecChannels.ToList();
        }

        public SecMapsSwitcher CreateNewSecMapSwitcher(string name, int intervalBetweenMapSecs)
        {
            var newSecMapSwitcher = new SecMapsSwitcher
            {
                Name = name,
                Interval = intervalBetweenMapSecs
            };

            _commonConfig.AddMapSwitcher(newSecMapSwitcher);
            return newSecMapSwitcher;
        }

        public void RemoveSecMapSwitcher(SecMapsSwitcher secMapsSwitcher)
        {
            _commonConfig.RemoveMapSwitcher(secMapsSwitcher);
        }

        public SecMap CreateNewSecMap(string name, GridTypes gridType)
        {
            var newSecMap = new SecMap
            {
                Name = name
            };

            // The layout is already in the config when this returns. A caller that abandons it
            // must call RemoveSecMap, as the selector does when the permission dialog is
            // cancelled.
            _commonConfig.AddMap(newSecMap);
            return newSecMap;
        }

        public void RemoveSecMap(SecMap secMap)
        {
            _commonConfig.RemoveMap(secMap);
        }

        public void AddChannelsToMap(SecChannel secChannel, SecMap secMap, int index)
        {
            _commonConfig.BindChannelToMap(secChannel.Id, secMap, index);
        }

        public void RemoveChannelsFromMap(SecChannel secChannel, SecMap secMap)
        {
            _commonConfig.UnbindChannelFromMap(secChannel.Id, secMap);
        }

        public void MoveChannel(Guid channelId, SecMap secMap, int targetIndex)
        {
            _commonConfig.UnbindChannelFromMap(channelId, secMap);
            _commonConfig.BindChannelToMap(channelId, secMap, targetIndex);
        }

        public void SwapChannel(Guid firstChannelId, int firstNewIndex, Guid secondChannelId, int secondNewIndex,
            SecMap secMap)
        {
            // Both channels are unbound before either is bound again, so the first one can take
            // the second's old index. For example, X at 0 and Y at 3 are swapped by passing 3 for
            // X and 0 for Y.
            _commonConfig.UnbindChannelFromMap(firstChannelId, secMap);
            _commonConfig.UnbindChannelFromMap(secondChannelId, secMap);
            _commonConfig.BindChannelToMap(firstChannelId, secMap, firstNewIndex);
            _commonConfig.BindChannelToMap(secondChannelId, secMap, secondNewIndex);
        }
    }
}
