using Configurator.TabCameras;

namespace Configurator.SettingsValidator
{
	/// <summary>
	/// Input for ApplyingChannelsCountValidator: whether a feature is on, off or unset, and whether
	/// group settings are being edited.
	/// </summary>
	internal class EnabledFeatureSettings
	{
		/// <summary>
		/// Значение true свойства указывает, что фича настройки включена в данный момент настроек.
		/// Значение false свойства указывает, что фича настройки выключена в данный момент настроек.
		/// null - доступные чекбоксы фичи не отмеченны
		/// </summary>
		public bool? IsFeatureEnabled { get; }

		public bool IsGroupSettings { get; }

		public IMultiChannelValidator MultiChannelValidator { get; }

		public EnabledFeatureSettings(bool? isFeatureEnabled, BasicCameraSettingsVm basicCameraSettingsVm, IMultiChannelValidator multiChannelValidator)
		{
			// Only the group flag is taken from the view model; no reference to it is kept.
			IsGroupSettings = basicCameraSettingsVm.IsGroupSettings;
			IsFeatureEnabled = isFeatureEnabled;
			MultiChannelValidator = multiChannelValidator;
		}
	}
}
