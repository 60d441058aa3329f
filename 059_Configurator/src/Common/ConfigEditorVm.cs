/*
 * Abstract view-model base whose save and apply hooks do nothing unless overridden.
 */
using GUISDK.Helpers;

namespace Configurator.Common
{
	public abstract class ConfigEditorVm : BaseViewModel
	{
		public virtual void SaveConfigSettings()
		{
		}


		public virtual void ApplyConfigSettings()
		{
		}
	}
}
