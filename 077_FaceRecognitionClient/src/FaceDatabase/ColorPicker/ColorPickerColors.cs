/*
 * Holds the hex color strings offered by a color picker, each written as #RRGGBB.
 */
namespace FaceRecognition.Client.FaceDatabase.ColorPicker {
    internal static class ColorPickerColors {
        /// <summary>
        /// DefaultColor has the same value as OrangeColorPicker, so the default is the orange
        /// choice unless one of the two changes.
        /// </summary>
        public const string DefaultColor = "#FF5C00";

        public const string RedColorPicker = "#FF0000";
        public const string OrangeColorPicker = "#FF5C00";
        public const string YellowColorPicker = "#F8C01A";
        public const string LimeColorPicker = "#00FF00";
        public const string GreenColorPicker = "#00B050";
        public const string LightBlueColorPicker = "#00FFFF";
        public const string BlueColorPicker = "#0000FF";
        public const string PinkColorPicker = "#FF00FF";
        public const string MagentaColorPicker = "#7030A0";
    }
}
