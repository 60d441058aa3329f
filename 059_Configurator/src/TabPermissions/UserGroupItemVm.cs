using System;
using Gardalor.Config;
using GUISDK.Helpers;

namespace Configurator.TabPermissions
{
    /// <summary>
    /// A user group's rights to the channels being edited: live video, archive, configuration. Null
    /// means the channels differ.
    /// </summary>
    internal class UserGroupItemVm : BaseViewModel
    {
        public UserGroupItemVm(UserGroup group, bool? isRtGranted, bool? isArchiveGranted, bool? isConfigureGranted)
        {
            Group = group;
            _isRtGranted = isRtGranted;
            _isArchiveGranted = isArchiveGranted;
            _isConfigureGranted = isConfigureGranted;
        }

        /// <summary>Raised when one of the rights changes.</summary>
        public event Action<UserGroupItemVm> RightsChanged;

        public UserGroup Group { get; }

        public string Name => Group.Name;

        private bool? _isRtGranted;

        public bool? IsRtGranted
        {
            get => _isRtGranted;
            set => SetRight(ref _isRtGranted, value, nameof(IsRtGranted));
        }

        private bool? _isArchiveGranted;

        public bool? IsArchiveGranted
        {
            get => _isArchiveGranted;
            set => SetRight(ref _isArchiveGranted, value, nameof(IsArchiveGranted));
        }

        private bool? _isConfigureGranted;

        public bool? IsConfigureGranted
        {
            get => _isConfigureGranted;
            set => SetRight(ref _isConfigureGranted, value, nameof(IsConfigureGranted));
        }

        private void SetRight(ref bool? right, bool? value, string propertyName)
        {
            right = value;
            OnPropertyChanged(propertyName);
            RightsChanged?.Invoke(this);
        }
    }
}
