/*
 * Maps a platform operating system to a 16-pixel path icon for WPF binding: Windows and Linux get
 * named templates from PathIconDictionary, and any other value gets an empty PathGeometry, which
 * draws nothing.
 */
using System;
using Gardalor.PlatformDependent;
using GUISDK;
using GUISDK.Themes;

namespace Configurator.TabServers.ListServers
{
    public class PlatformToSmallIconPathConverter : ValueConverter<PlatformInfo.PlatformOperatingSystem, System.Windows.Media.PathGeometry>
    {
        protected override System.Windows.Media.PathGeometry Convert(PlatformInfo.PlatformOperatingSystem operationSystem)
        {
            switch (operationSystem)
            {
                case PlatformInfo.PlatformOperatingSystem.Win: return PathIconDictionary.GetTemplateByName("Windows16Px");
                case PlatformInfo.PlatformOperatingSystem.Linux: return PathIconDictionary.GetTemplateByName("Linux16Px");
                default: return new System.Windows.Media.PathGeometry();
            }
        }
    }
}
