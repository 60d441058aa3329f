/*
 * Reports whether the configurator was started in standalone mode and whether client or standalone
 * processes are running, and asks a client to start. The standalone flag is fixed when the object
 * is constructed. Process checks look up running processes by name. StartClient sends a
 * notification through an interprocess event exchange rather than launching a process itself.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Gardalor;
using Gardalor.GUI;

namespace Configurator.Common
{
    internal class ApplicationInfoProvider : IApplicationInfoProvider
    {
        private readonly bool _runFromStandalone;


        public ApplicationInfoProvider(bool runFromStandalone)
        {
            _runFromStandalone = runFromStandalone;
        }


        public bool IsRunFromStandalone()
        {
            return _runFromStandalone;
        }


        public bool IsClientLaunched()
        {
            return IsProcessLaunched(AppConstants.ClientProcessName);
        }


        public bool IsStandaloneLaunched()
        {
            return IsProcessLaunched(AppConstants.StandaloneProcessName);
        }

        public void StartClient()
        {
            try
            {
                // The exchange is built over the client configuration root paths. Any failure here
                // or while sending is logged and swallowed, so callers get no sign that the
                // request failed.
                var exchangePathProvider = new IpcExchangePathProvider(new ClientConfigRootPathProvider().ConfigPaths);
                var ev = new InterproccessEventsExchange(exchangePathProvider, "scexchange.bin");
                ev.SendEvent(new StartClientStandaloneNotify());
            }
            catch (Exception ex)
            {
                ex.SaveInLog("An error occurred while trying to start the client");
            }
        }

        public bool IsRunFromStandaloneAndClientOrStandaloneLaunched()
        {
            // Both process lookups run before the standalone flag is tested, so they happen even
            // when not run from standalone.
            bool isClient = IsClientLaunched();
            bool isStandalone = IsStandaloneLaunched();

            return IsRunFromStandalone() && (isClient || isStandalone);
        }

        private static bool IsProcessLaunched(string processName)
        {
            try
            {
                return Process.GetProcessesByName(processName).Any();
            }
            catch (InvalidOperationException ex)
            {
                // After logging, the process counts as not running.
                ex.SaveInLog("There are problems accessing the performance counter API's used to get process information. This exception is specific to Windows NT, Windows 2000, and Windows XP");

                return false;
            }
        }
    }
}
