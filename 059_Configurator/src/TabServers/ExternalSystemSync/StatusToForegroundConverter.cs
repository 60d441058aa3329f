/*
 * Chooses a text brush for a synchronization status: blue for StillRunning and Complete, orange
 * for every other status. Conversion works in one direction only; ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using ExternalSystemDataSync.SyncStatus;
using GUISDK.Themes;

namespace Configurator.TabServers.ExternalSystemSync
{
	internal class StatusToForegroundConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A value that is not a SynchronizationStatus becomes the enum's zero value and gets
			// the brush of that member, or orange through the default branch.
			var status = (value as SynchronizationStatus?).GetValueOrDefault();
			switch (status)
			{
				case SynchronizationStatus.Unknown:
					return StyleDictionary.OrangeBrush;
				case SynchronizationStatus.CompletedWithErrors:
					return StyleDictionary.OrangeBrush;
				case SynchronizationStatus.FailedToStart:
					return StyleDictionary.OrangeBrush;
				case SynchronizationStatus.Canceled:
					return StyleDictionary.OrangeBrush;
				case SynchronizationStatus.StillRunning:
					return StyleDictionary.BlueBrush;
				case SynchronizationStatus.Complete:
					return StyleDictionary.BlueBrush;
				default:
					return StyleDictionary.OrangeBrush;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
