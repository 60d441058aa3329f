/*
 * Switches the trial license window to a given activation step.
 */
namespace Configurator.TabCameras.TabAnalyze.PluginLicensing
{
    internal interface ITrialLicenseWindowStepController
    {
        void SetStep(ActivateTrialLicenseStep activateTrialLicenseStep);
    }
}
