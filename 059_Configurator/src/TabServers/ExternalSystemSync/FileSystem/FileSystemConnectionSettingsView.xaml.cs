/*
 * Hosts the file-system settings editor. The view owns a FileSystemSettingsVm bound as its
 * DataContext, replaces it when stored settings arrive and reads it back as JSON.
 */
using System.Windows.Controls;
using Gardalor.ExternalSystemSync;
using ExternalSystemDataSync.Settings;

namespace Configurator.TabServers.ExternalSystemSync.FileSystem
{
	/// <summary>
	/// Interaction logic for FileSystemConnectionSettingsView.xaml
	/// </summary>
	internal partial class FileSystemConnectionSettingsView : UserControl, IExternalSystemSettingsControl
    {
	    private FileSystemSettingsVm _fileSystemSettingsVm;

	    public FileSystemConnectionSettingsView()
		{
			InitializeComponent();

		    // Starts from default settings so the view is usable before SetInitialSettings is
		    // called.
		    var defaultSettings = new FileSystemFaceSyncSettings();
		    _fileSystemSettingsVm = new FileSystemSettingsVm(defaultSettings);
		    DataContext = _fileSystemSettingsVm;
		}

        public void SetInitialSettings(string settingsJsonString)
	    {
		    var faceSyncSettings =
                settingsJsonString.JsonDeserialize<FileSystemFaceSyncSettings>();

	        // A new view model replaces the old one instead of updating it, so the DataContext
	        // must be reassigned for the bindings to follow.
	        _fileSystemSettingsVm = new FileSystemSettingsVm(faceSyncSettings);
            DataContext = _fileSystemSettingsVm;
	    }

	    public string GetSettingsJsonString()
	    {
	        var settings = _fileSystemSettingsVm.GetExternalSystemSyncSettings();
            return settings.JsonSerialize();
	    }
    }
}
