using System.Windows;
using System.Windows.Controls;
using GUISDK.Themes;

namespace GUISDK
{
    public static class SdkGui
    {
        /// <summary>Puts the toolkit's standard text style into the running application's resources.</summary>
        public static void InitializeStandartResources()
        {
            Application.Current.Resources[typeof(TextBlock)] = StyleDictionary.MainTextBlockStyle;
        }
    }
}
