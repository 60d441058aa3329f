/*
 * Creates a fresh file-system settings view each time a settings control is requested.
 */
using Gardalor.ExternalSystemSync;

namespace Configurator.TabServers.ExternalSystemSync.FileSystem
{
	internal class FileSystemSettingsControlFactory : IExternalSystemSettingsControlFactory
    {
	    public IExternalSystemSettingsControl CreateControl()
	    {
	        return new FileSystemConnectionSettingsView();
	    }
    }
}
