/*
 * Lets callers force the trial button status to refresh.
 */
namespace Configurator.TabCameras.TabAnalyze.PluginLicensing
{
    internal interface ITrialButtonStatusController
    {
        void ForceUpdateStatus();
    }
}
