/*
 * Converts a sequence of plugin GUIDs into display names, one per line, for a WPF binding. The
 * conversion works in one direction only.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using Gardalor.Config;
using Localization;

namespace Configurator.TabCameras
{
    internal class PluginIdsToStringConverter : IValueConverter
    {
        /// <summary>
        /// Three fixed ids are matched only after the analyst and event-processor lookups fail, and
        /// each is shown with a localized name.
        /// </summary>
        private static Guid _interactiveSearchId = Guid.Parse("{11EA4B56-559B-4AB7-B8A7-80EB116BF56D}");
        private static Guid _faceDetectionId = Guid.Parse("{57EA4B56-559B-4AB7-B8A7-80EB116BF56D}");
        private static Guid _loudSoundId = Guid.Parse("{07EA4B56-559B-4AB7-B8A7-80EB116BF56D}");


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var pluginGuids = value as IEnumerable<Guid>;
            // Any value that is not a sequence of GUIDs, including null, shows as empty text.
            if (pluginGuids == null)
            {
                return string.Empty;
            }

            // A new AnalystConstructor with no config reader is built on every call and is used
            // only to look up names.
            var analystConstructor = new AnalystConstructor((ICommonConfigReader)null);

            var stringBuilder = new StringBuilder();

            string analystName;
            // For each id, the analyst name is tried first, then the event-processor name, then
            // the three fixed ids. Ids that match none of these are skipped without any line.
            foreach (var guid in pluginGuids)
            {
                if (analystConstructor.TryConvertToAnalystName(guid, out analystName))
                {
                    stringBuilder.AppendLine(analystName);
                }
                else if (analystConstructor.TryConvertToEventProcessorName(guid, out analystName))
                {
                    stringBuilder.AppendLine(analystName);
                }
                else if (guid == _interactiveSearchId)
                {
                    stringBuilder.AppendLine(Strings.Configurator.ChannelTab.InteractiveSearch);
                }
                else if (guid == _faceDetectionId)
                {
                    stringBuilder.AppendLine(Strings.Configurator.ChannelTab.FaceDetector);
                }
                else if (guid == _loudSoundId)
                {
                    stringBuilder.AppendLine(Strings.Configurator.ChannelTab.SoundDetector);
                }
            }

            // Trim removes the trailing line break that AppendLine leaves after the last name.
            return stringBuilder.ToString().Trim();
        }

        /// <summary>
        /// The binding is one-way, so any attempt to convert back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
