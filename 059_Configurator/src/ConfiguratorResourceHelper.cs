/*
 * Fills the running application's resource dictionary with the brushes and styles used by key,
 * mostly blue theme values from StyleDictionary plus white brushes made here. Application.Current
 * must not be null when it runs, or the first indexer call throws. Each call overwrites the same
 * keys with fresh entries rather than adding to them.
 */
using System.Windows;
using System.Windows.Media;
using GUISDK.Themes;

namespace Configurator
{
    static class ConfiguratorResourceHelper
    {
        public static void SetResourcesForApplication()
        {
            Application.Current.Resources["ButtonBackground"] = StyleDictionary.BlueBrush;

            Application.Current.Resources["ButtonForeground"] = new SolidColorBrush(Colors.White);

            Application.Current.Resources["ButtonBorderBrush"] = StyleDictionary.BlueBrush;

            Application.Current.Resources["ButtonOverBackground"] = StyleDictionary.BlueBrushForMouseOver;

            Application.Current.Resources["ButtonPressedBackground"] = StyleDictionary.DarkBlueBrush;

            Application.Current.Resources["TooltipBackground"] = StyleDictionary.LightBlueBrush;

            Application.Current.Resources["TitleForeground"] = StyleDictionary.BlueBrush;

            // This key takes a whole check box style from StyleDictionary, not a brush.
            Application.Current.Resources["CheckBoxForLogin"] = StyleDictionary.CheckBoxStyleForConfigurator;

            // Cancel buttons invert the main scheme: white background with blue text and blue
            // border.
            Application.Current.Resources["ButtonCancelBackground"] = new SolidColorBrush(Colors.White);

            Application.Current.Resources["ButtonCancelForeground"] = StyleDictionary.BlueBrush;

            Application.Current.Resources["ButtonCancelBorderBrush"] = StyleDictionary.BlueBrush;

            Application.Current.Resources["ButtonCancelOverBackground"] = StyleDictionary.MainGrayBackgroundBrush;

            // The scenario action editor's schedule button and the plate zone editor's close icon (an empty one) take these keys.
            Application.Current.Resources["BlueButtonImageStyle"] = StyleDictionary.BlueButtonImageStyle;

            Application.Current.Resources["Close19Px"] = new PathGeometry();
        }
    }
}
