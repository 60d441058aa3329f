/*
 * Row view model for one group in a system-permissions list, carrying the group id, display text,
 * whether its permissions may be changed and whether it is the current group.
 */
using System;
using System.Linq.Expressions;

namespace Configurator.TabPermissions
{
    internal class SystemPermissionsItemVm: CheckableItemWithHeader
    {
        public bool AllowedToChangePermissions
        {
            get { return NotifyPropertyGet(() => AllowedToChangePermissions); }
            private set { NotifyPropertySet(() => AllowedToChangePermissions, value); }
        }

        public bool IsCurrent
        {
            get { return NotifyPropertyGet(() => IsCurrent); }
            private set { NotifyPropertySet(() => IsCurrent, value); }
        }

        public Guid GroupId { get; }

        /// <summary>
        /// The setters are private, so these values are fixed here and never change afterwards;
        /// IsHeader is always false for such rows.
        /// </summary>
        public SystemPermissionsItemVm(string text, bool allowedToChangePermissions, Guid groupId, bool isCurrent)
        {
            GroupId = groupId;
            AllowedToChangePermissions = allowedToChangePermissions;
            TextDescription = text;
            IsHeader = false;
            IsCurrent = isCurrent;
        }
    }
}
