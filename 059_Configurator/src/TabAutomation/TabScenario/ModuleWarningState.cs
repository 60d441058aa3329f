/*
 * Warnings about a scenario module's prerequisites. Each of the first three warnings has a
 * matching ForSecObject variant.
 */
namespace Configurator.TabAutomation.TabScenario
{
    internal enum ModuleWarningState
    {
        AnalystNotEnabled,
        AnalystNotConfigured,
        MotionDetectorNotEnabled,
        AnalystNotEnabledForSecObject,
        AnalystNotConfiguredForSecObject,
        MotionDetectorNotEnabledForSecObject,
        FaceRecognitionMustBeEnabledForTemperatureDetection
    }
}
