/*
 * Orders user groups for display. Under a pro license the order is by name alone. Otherwise admin
 * groups come first, and each of the two halves is sorted by name, case-insensitively with the
 * invariant culture.
 */
using Gardalor.Localization;
using System;
using System.Collections.Generic;
using Gardalor.Config;
namespace Configurator.PermissionsEditor
{
    class UserGroupComparer:IComparer<UserGroup>
    {
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;

        public UserGroupComparer(
            DisabledFeaturesInfo disabledFeaturesInfo)
        {
            _disabledFeaturesInfo = disabledFeaturesInfo;
        }

        /// <summary>
        /// The license check runs on each call rather than once in the constructor.
        /// </summary>
        public int Compare(UserGroup userGroup, UserGroup userGroup1)
        {
            if (_disabledFeaturesInfo.IsProLicense() )
            {
                return CompareForPro(userGroup, userGroup1);
            }
            return CompareForUltra(userGroup, userGroup1);
        }

        /// <summary>
        /// Example: admin "Zeta" against non-admin "alpha" gives -1, so Zeta sorts first; two
        /// admins, or two non-admins, fall through to the name comparison.
        /// </summary>
        private int CompareForUltra(UserGroup userGroup, UserGroup userGroup1)
        {
            if (userGroup.IsAdmin
                && (!userGroup1.IsAdmin))
            {
                return -1;
            }
            if ((!userGroup.IsAdmin)
                && userGroup1.IsAdmin)
            {
                return 1;
            }
            return string.Compare(userGroup.Name, userGroup1.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        private int CompareForPro(UserGroup userGroup, UserGroup userGroup1)
        {
            return string.Compare(userGroup.Name, userGroup1.Name, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
