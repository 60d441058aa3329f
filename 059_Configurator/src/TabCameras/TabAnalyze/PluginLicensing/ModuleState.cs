/*
 * Trial licensing state of an analytics module. Each value has a fixed number and a Description
 * attribute holding a resource key string.
 */
using System.ComponentModel;

namespace Configurator.TabCameras.TabAnalyze.PluginLicensing
{
    internal enum ModuleState
    {
        /// <summary>
        /// ReceiveLicense is zero, so an unset ModuleState reads as ReceiveLicense.
        /// </summary>
        [Description("Configurator.TrialLicensing.ModuleState.ReceiveLicense")]
        ReceiveLicense = 0,
        [Description("Configurator.TrialLicensing.ModuleState.ErrorOnReceiveLicense")]
        ErrorOnReceiveLicense = 1,
        [Description("Configurator.TrialLicensing.ModuleState.NoConnectionWithServer")]
        NoConnectionWithServer = 2,
        [Description("Configurator.TrialLicensing.ModuleState.NoModuleLicense")]
        NoModuleLicense = 3,
        [Description("Configurator.TrialLicensing.ModuleState.NoModuleInstalled")]
        NoModuleInstalled = 4,
        /// <summary>
        /// The explicit numbers keep each value stable even if the members are reordered.
        /// </summary>
        [Description("Configurator.TrialLicensing.ModuleState.TrialAvailable")]
        TrialAvailable = 5
    }
}
