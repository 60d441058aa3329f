/*
 * Shows an element only for the two finished statuses, Complete and CompletedWithErrors, the same
 * ones for which ExternalSystemSyncSettingsVm fills LocalTimeString; every other status collapses
 * it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ExternalSystemDataSync.SyncStatus;
using GUISDK.Themes;

namespace Configurator.TabServers.ExternalSystemSync
{
	internal class SyncStatusToVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A value that is not a SynchronizationStatus becomes the enum's zero value.
			var status = (value as SynchronizationStatus?).GetValueOrDefault();
			Visibility visibility = Visibility.Collapsed;

			switch (status)
			{
				case SynchronizationStatus.Complete:
				    visibility = Visibility.Visible;
                    break;
				case SynchronizationStatus.CompletedWithErrors:
				    visibility = Visibility.Visible;
                    break;
			}

			return visibility;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
