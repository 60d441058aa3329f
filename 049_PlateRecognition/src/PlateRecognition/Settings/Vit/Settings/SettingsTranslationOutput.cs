/*
 * Bundles a translated settings set with two flags, one for the loaded key and one for the
 * installed SDK. The object is read-only once built. Its fields are marked optional, so older data
 * without them loads as null or false.
 */
using System;
using AutoVPRSPlugin;

namespace PlateRecognition.Settings.Vit.Settings
{
	[Serializable]
	[System.AlarusSerializable()]
	public class SettingsTranslationOutput
	{
		[System.Runtime.Serialization.OptionalField]
		private SettingsWithAllowedCountries _settings;

		[System.Runtime.Serialization.OptionalField]
		private bool _isLoadedKey;

		[System.Runtime.Serialization.OptionalField]
		private bool _isInstalledSdk;

		public SettingsTranslationOutput(SettingsWithAllowedCountries settings, bool isLoadedKey, bool isInstalledSdk)
		{
			_settings = settings;
			_isLoadedKey = isLoadedKey;
			_isInstalledSdk = isInstalledSdk;
		}

		public SettingsWithAllowedCountries Settings => _settings;

		public bool IsLoadedKey => _isLoadedKey;

		public bool IsInstalledSdk => _isInstalledSdk;
	}
}
