using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.Analysis;
using PlateRecognition.Common;
using PlateRecognition.Settings.Vit.Settings;

namespace AutoVPRSPlugin
{
    /// <summary>
    /// The first engine's analyst (the client's VitClient). Its engine, the installed recognition
    /// module that EngineLibraryPaths looks for, is not in the build, so it reads no plates here; it
    /// answers the car database commands of its channel.
    /// </summary>
    [Guid("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
    [PluginGUILocalizedName("AutoVPRSPlugin.VitFullPluginName")]
    [PluginHasSettings]
    public class VitAnalyst : PlateAnalyst
    {
        protected override string EngineName => "Vit";

        /// <summary>
        /// The settings dialog's module info: whether the engine is installed, no key loaded (nothing here
        /// loads one), and the engine's settings file that the server keeps.
        /// </summary>
        public override object GetAdditionalInfo()
        {
            return new SettingsTranslationOutput(new SettingsWithAllowedCountries { SettingsFileLines = KeptSettingsFileLines() }, false,
                EngineLibraryPaths.CheckEngineLibraryExists());
        }
    }
}
