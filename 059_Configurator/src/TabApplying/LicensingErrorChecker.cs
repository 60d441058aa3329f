using System;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer.Config;
using Gardalor.Config;
using ServersConfigurator;
using Localization;

namespace Configurator.TabApplying
{
    /// <summary>
    /// The licence checks run before a config is applied: every server needs a licence, the
    /// servers' licences must fit one system, and no server may run more channels or licensed
    /// functions than its licence allows. A user who may not configure servers gets the unbound
    /// channels bound automatically; otherwise unbound channels that no licence can take are
    /// reported. Errors about a server come through ServerDisabled; the binder reports its own.
    /// </summary>
    internal class LicensingErrorChecker
    {
        private readonly CommonConfig _commonConfig;
        private readonly UserGroup _userGroup;
        private readonly ILicChannelsToServersBinder _binder;

        /// <summary>A server that the config can't run on under its licence.</summary>
        public event Action<NotificationItem> ServerDisabled;

        /// <summary>A server that runs again under its licence.</summary>
        public event Action<NotificationItem> ServerEnabled;

        public LicensingErrorChecker(CommonConfig commonConfig, UserGroup userGroup, DisabledFeaturesInfo disabledFeaturesInfo,
            ILicChannelsToServersBinder binder)
        {
            _commonConfig = commonConfig;
            _userGroup = userGroup;
            _binder = binder;
        }

        public void CheckErrors()
        {
            var serversWithoutLicence = _commonConfig.Servers.Where(server => server.LicParams == null).ToList();
            foreach (var server in serversWithoutLicence)
            {
                RaiseServerDisabled(server, Strings.Configurator.BrirarelStatusInfo.LicenseNotInstalled);
            }
            // The later checks read every server's licence.
            if (serversWithoutLicence.Any())
            {
                return;
            }

            var firstLicence = _commonConfig.Servers.Select(server => server.LicParams).FirstOrDefault();
            foreach (var server in _commonConfig.Servers.Where(server => !firstLicence.AreLicParamsCompatible(server.LicParams)))
            {
                RaiseServerDisabled(server, Strings.Configurator.GeneralEditor.LicenceParamsError);
            }

            foreach (var server in _commonConfig.Servers)
            {
                foreach (var error in LicenseCheckHelper.GetLicErrorsForServer(server.LicParams, _commonConfig, server.Id))
                {
                    RaiseServerDisabled(server, error);
                }
            }

            // Channels are bound automatically when the user may not bind them by hand.
            if (!_userGroup.CanConfigureServers)
            {
                _binder.BindChannelsToServersAutomatic();
            }
            else
            {
                _binder.CheckUnbindedChannels();
            }
        }

        private void RaiseServerDisabled(SecServer server, string text)
        {
            ServerDisabled?.Invoke(new NotificationItem(NotificationType.NtError, NotificationInitiatorType.Server,
                $"{server.Name} ({server.Ip})", text));
        }
    }
}
