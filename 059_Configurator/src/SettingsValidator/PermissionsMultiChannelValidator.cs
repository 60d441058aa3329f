/*
 * Adapts single-channel permission settings to IMultiChannelValidator. The enabled count and the
 * total channel count each come from a separate call to the same GetCountOfChannels method.
 * Because of that, this class reports the same figure for "enabled" and "all".
 */
using Configurator.TabPermissions;

namespace Configurator.SettingsValidator
{
    internal class PermissionsMultiChannelValidator : IMultiChannelValidator
    {
        private readonly IPermissionsToOneChannelSettings _permissionsToOneChannelSettings;

        public PermissionsMultiChannelValidator(IPermissionsToOneChannelSettings permissionsToOneChannelSettings)
        {
            _permissionsToOneChannelSettings = permissionsToOneChannelSettings;
        }

        public int? GetCountOfChannelsWithFeatureEnabled()
        {
            return _permissionsToOneChannelSettings.GetCountOfChannels();
        }

        public int GetAllChannelsCount()
        {
            return _permissionsToOneChannelSettings.GetCountOfChannels();
        }
    }
}
