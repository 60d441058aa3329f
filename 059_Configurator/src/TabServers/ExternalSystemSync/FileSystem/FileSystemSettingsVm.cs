/*
 * Holds the editable folder path of file-system synchronization settings and builds new settings
 * from it.
 */
using ExternalSystemDataSync.Settings;
using GUISDK.Helpers;

namespace Configurator.TabServers.ExternalSystemSync.FileSystem
{
	internal class FileSystemSettingsVm : BaseViewModel, IExternalSystemConnectionVm
	{
		public FileSystemSettingsVm(ExternalSystemSettings externalSystemSettings)
		{
			// The cast throws InvalidCastException unless the settings are
			// FileSystemFaceSyncSettings.
			var fileSystemFaceSyncSettings = (FileSystemFaceSyncSettings)externalSystemSettings;
			FileSystemPath = fileSystemFaceSyncSettings.Path;
		}

		public string FileSystemPath
		{
			get => NotifyPropertyGet(() => FileSystemPath);
			set => NotifyPropertySet(() => FileSystemPath, value);
		}
		public ExternalSystemSettings GetExternalSystemSyncSettings()
		{
			return new FileSystemFaceSyncSettings(FileSystemPath);
		}
	}
}
