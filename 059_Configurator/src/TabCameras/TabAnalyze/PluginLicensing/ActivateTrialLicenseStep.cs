/*
 * Trial activation window steps with explicit values, starting with Activation at zero.
 */
namespace Configurator.TabCameras.TabAnalyze.PluginLicensing
{
    internal enum ActivateTrialLicenseStep
    {
        Activation = 0,
        Select = 1,
        Activated = 2,
    }
}
