using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Configurator.TabCameras.TabArchive
{
    /// <summary>
    /// Keeps the thinning page's values in order after the user left one of its fields: depths grow from
    /// the archive's minimum and maximum through layer 1 to layer 2 (layers that are on), and the deeper
    /// layer keeps no more frames per second than layer 1. The field just edited keeps its value; the
    /// others move to fit it.
    /// </summary>
    internal static class NormalizingArchiveThinningSettingsHelper
    {
        public static void NormalizeArchiveThinningDeepnessSettings(object sender, DayAndHourSetter minDeepnessEditor,
            DayAndHourSetter maxDeepnessEditor, ArchiveThinningLayerSettingsEditor layer1Editor, ArchiveThinningLayerSettingsEditor layer2Editor)
        {
            var chain = new List<DayAndHourSetter> { minDeepnessEditor, maxDeepnessEditor };
            if (layer1Editor.CheckBoxLayerEnabled.IsChecked == true)
            {
                chain.Add(layer1Editor.DayAndHourSetter);
            }

            if (layer2Editor.CheckBoxLayerEnabled.IsChecked == true)
            {
                chain.Add(layer2Editor.DayAndHourSetter);
            }

            int edited = Math.Max(0, chain.FindIndex(editor => IsWithin(sender, editor)));
            for (int i = edited + 1; i < chain.Count; i++)
            {
                chain[i].Current = Math.Max(chain[i].Current, chain[i - 1].Current);
            }

            for (int i = edited - 1; i >= 0; i--)
            {
                chain[i].Current = Math.Min(chain[i].Current, chain[i + 1].Current);
            }
        }

        public static void NormalizeArchiveThinningFpsSettings(object sender, ArchiveThinningLayerSettingsEditor layer1Editor,
            ArchiveThinningLayerSettingsEditor layer2Editor)
        {
            if (!TryReadFps(layer1Editor, out double layer1Fps) || !TryReadFps(layer2Editor, out double layer2Fps) || layer2Fps <= layer1Fps)
            {
                return;
            }

            if (IsWithin(sender, layer2Editor))
            {
                layer1Editor.FpsText.Text = layer2Editor.FpsText.Text;
            }
            else
            {
                layer2Editor.FpsText.Text = layer1Editor.FpsText.Text;
            }
        }

        private static bool TryReadFps(ArchiveThinningLayerSettingsEditor editor, out double fps)
        {
            return double.TryParse(editor.FpsText.Text?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out fps);
        }

        private static bool IsWithin(object sender, DependencyObject container)
        {
            for (var element = sender as DependencyObject; element != null; element = VisualTreeHelper.GetParent(element))
            {
                if (element == container)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
