using System.Windows;
using System.Windows.Controls;
using GUISDK.Themes;

namespace Gardalor.GUI.Themes
{
    public static class GuiSdkStyleDictionary
    {
        /// <summary>Puts the program's text styles into the application's resources.</summary>
        public static void ApplyTemplates(Application application)
        {
            application.Resources[typeof(TextBlock)] = StyleDictionary.DarkMediumTextBlockStyle;
        }
    }
}
