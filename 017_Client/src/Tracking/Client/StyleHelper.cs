using System.Windows.Media;
using GUISDK.Themes;

namespace Tracking.Client
{
    /// <summary>
    /// How the overlay shows a tracked object by its detector label: people blue, everything else
    /// (vehicles) orange.
    /// </summary>
    internal static class StyleHelper
    {
        private const string PersonLabel = "person";

        public static Pen GetPen(string label)
        {
            return new Pen(label == PersonLabel ? StyleDictionary.BlueBrush : StyleDictionary.OrangeBrush, 2);
        }

        /// <summary>
        /// The caption over the object's box; no caption for an object without a label.
        /// </summary>
        public static string GetDisplayName(string label)
        {
            if (string.IsNullOrEmpty(label))
                return string.Empty;
            return label == PersonLabel ? Localization.Strings.Tracker.Visualisator.Person : Localization.Strings.Tracker.Visualisator.Vehicle;
        }
    }
}
