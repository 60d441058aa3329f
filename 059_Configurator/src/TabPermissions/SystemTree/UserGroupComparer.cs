/*
 * Orders user groups by name, case-insensitive under the invariant culture, putting administrator
 * groups first when IsAdAuthenticationAvailable reports false.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;

namespace Configurator.TabPermissions.SystemTree
{
    internal class UserGroupComparer : IComparer<UserGroup>
    {
        private readonly IDisabledFeaturesInfo _disabledFeaturesInfo;

        public UserGroupComparer(IDisabledFeaturesInfo disabledFeaturesInfo)
        {
            _disabledFeaturesInfo = disabledFeaturesInfo;
        }

        public int Compare(UserGroup userGroup, UserGroup userGroup1)
        {
            // Checked on every comparison, so the order follows the feature state at the time of
            // sorting.
            if (_disabledFeaturesInfo.IsAdAuthenticationAvailable())
                return CompareForPro(userGroup, userGroup1);
            else
                return CompareForUltra(userGroup, userGroup1);
        }

        private int CompareForUltra(UserGroup userGroup, UserGroup userGroup1)
        {
            // E.g. admin "Zeta" sorts before non-admin "Alpha"; two admins, or two non-admins,
            // fall through to the name comparison.
            if (userGroup.IsAdmin && !userGroup1.IsAdmin)
                return -1;
            else if (!userGroup.IsAdmin && userGroup1.IsAdmin)
                return 1;
            return String.Compare(userGroup.Name, userGroup1.Name,
                StringComparison.InvariantCultureIgnoreCase);
        }

        private int CompareForPro(UserGroup userGroup, UserGroup userGroup1)
        {
            return String.Compare(userGroup.Name, userGroup1.Name,
                StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
