namespace Gardalor.GUI
{
    /// <summary>The program's GUI factory for plug-ins.</summary>
    public static class SdkGui
    {
        public static ISdkGuiFabric SdkGuiFabric { get; set; }

        /// <summary>Puts the toolkit's standard text style into the running application's resources.</summary>
        public static void InitializeStandartResources()
        {
            System.Windows.Application.Current.Resources[typeof(System.Windows.Controls.TextBlock)] = GUISDK.Themes.StyleDictionary.MainTextBlockStyle;
        }
    }
}
