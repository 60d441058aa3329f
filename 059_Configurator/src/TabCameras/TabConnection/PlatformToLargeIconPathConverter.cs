/*
 * Maps a platform operating system to a 24-pixel icon geometry from PathIconDictionary, one for
 * Windows and one for Linux.
 */
using PlatformInfo = Gardalor.PlatformDependent.PlatformInfo;
using System.Windows.Media;
using Gardalor.PlatformDependent;
using GUISDK;
using GUISDK.Themes;

namespace Configurator.TabCameras.TabConnection
{
    public class PlatformToLargeIconPathConverter : ValueConverter<PlatformInfo.PlatformOperatingSystem, PathGeometry>
    {
        protected override PathGeometry Convert(PlatformInfo.PlatformOperatingSystem operationSystem)
        {
            switch (operationSystem)
            {
                case PlatformInfo.PlatformOperatingSystem.Windows:
                    return PathIconDictionary.GetTemplateByName("Windows24Px");
                case PlatformInfo.PlatformOperatingSystem.Linux:
                    return PathIconDictionary.GetTemplateByName("Linux24Px");
                default:
                    // Any other operating system gets an empty geometry, so no icon is drawn.
                    return new PathGeometry();
            }
        }
    }
}
