/*
 * Picks the localized help text for a license key type. Online keys get the network help text.
 * HASP USB keys get the USB selector text followed by a space and the same network text. Every
 * other type gets an empty string.
 */
using GUISDK;
using Gardalor.ClientServer.LicenseInstall;

namespace Configurator.LicenseInstall
{
	internal class KeyTypeToLocalizedHelpTextConverter : ValueConverter<LicenseKeyTypes, string>
	{
		protected override string Convert(LicenseKeyTypes keyType)
		{
			if (keyType == LicenseKeyTypes.Online)
			{
				return Localization.Strings.Configurator.LicenseInstallWindow.NetworkKeysHelpText;
			}

			if (keyType == LicenseKeyTypes.HaspUsb)
			{
				return string.Format("{0} {1}", Localization.Strings.Configurator.LicenseInstallWindow.UsbKeysAvailableSelectorWhenNoKey, Localization.Strings.Configurator.LicenseInstallWindow.NetworkKeysHelpText);
			}

			return string.Empty;
		}
	}
}
