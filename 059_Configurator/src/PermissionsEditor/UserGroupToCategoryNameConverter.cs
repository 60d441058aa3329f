/*
 * Maps a user group to a localized category label, checking admin, then junior admin, then
 * operator, and returning null when none match. A group flagged both admin and operator therefore
 * gets the admin label.
 */
using System;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Localization;
using GUISDK;
using Localization;
using Localization.Strings.Configurator;

namespace Configurator.PermissionsEditor
{
    class UserGroupToCategoryNameConverter : ValueConverter<UserGroup, string>
    {
        protected override string Convert(UserGroup group)
        {
            if (group.IsAdmin)
                return global::Localization.Strings.Configurator.PermissionsEditor.Admin;
            if (group.IsJuniorAdmin)
                return global::Localization.Strings.Configurator.PermissionsEditor.JuniourAdmin;
            if (group.IsOperator)
                return global::Localization.Strings.Configurator.PermissionsEditor.Operator;
            return null;
        }
    }
}
