/*
 * Maps each license-install step view model to the control that shows it. Interactive steps get a
 * dedicated view with the view model as DataContext. Progress steps get a DefaultView with fixed
 * localized header and description texts and no DataContext. Success and error screens use
 * DefaultView with the loading indicator turned off. Any other input is rejected.
 */
using System;
using System.Windows;
using GUISDK.Helpers;
using Localization;

namespace Configurator.LicenseInstall
{
	internal class LicenseInstallStepConstructor
	{
		/// <summary>
		/// Checks run top to bottom with "is", and the first match wins. If one step view model
		/// type derives from another, the derived check must stay above the base check, or the base
		/// view would be shown.
		/// </summary>
		public static IFrameworkInputElement ConstructView(LicenseInstallStepVm licenseInstallStepVm)
		{
			if (licenseInstallStepVm is ChoiceTryOnlineAgainOrOfflineVm)
			{
				return new ChoiceTryOnlineAgainOrOffline
				{
					DataContext = licenseInstallStepVm
				};
			}
			
			if (licenseInstallStepVm is ChoiceContinueOrStartFromBeginningVm)
			{
				return new ChoiceContinueOrStartFromBeginningView
				{
					DataContext = licenseInstallStepVm
				};
			}

			if (licenseInstallStepVm is ChoiceUsbOrSoftKeyVm)
			{
				return new ChoiceUsbOrSoftKey
				{
					DataContext = licenseInstallStepVm
				};
			}

			if (licenseInstallStepVm is ChoiceOnlineOrOfflineVm)
			{
				return new ChoiceOnlineOrOfflineView
				{
					DataContext = licenseInstallStepVm
				};
			}

			if (licenseInstallStepVm is SoftKeyOfflineChoiceStepVm)
			{
				return new SoftKeyOfflineChoiceStep
				{
					DataContext = licenseInstallStepVm
				};
			}

			// This view keeps the view model from its DataContextChanged handler, so the
			// DataContext set here is what it later uses.
			if (licenseInstallStepVm is HaspKeyOfflineOpenKeyFileVm)
			{
				return new SoftKeyOfflineOpenKeyFileView
				{
					DataContext = licenseInstallStepVm
				};
			}

			// No DataContext is set, so this screen is static text. The loading indicator keeps
			// its default, unlike the success and error screens.
			if (licenseInstallStepVm is AvailableKeysSearcherVm)
			{
				return new DefaultView
				{
					Header = Localization.Strings.Configurator.LicenseInstallWindow.ChoiseUsbOrSoftKey,
					Description = Localization.Strings.Configurator.LicenseInstallWindow.SearchingLicenses
				};
			}

			if (licenseInstallStepVm is ChoiceDefaultOrAlternativeVm)
			{
				return new ChoiceDefaultOrAlternativeView
				{
					DataContext = licenseInstallStepVm
				};
			}

			if (licenseInstallStepVm is LicenseKeysAvailableSelectorVm)
			{
				return new LicenseKeysAvailableSelector
				{
					DataContext = licenseInstallStepVm
				};
			}

			if (licenseInstallStepVm is HaspKeyActivationCodeEntererVm)
			{
				return new HaspKeyActivationCodeEnterer
				{
					DataContext = licenseInstallStepVm
				};
			}

			// Activation type selection, license activation, upgrade, receiving and installation
			// each show a fixed screen under the OnlineKeyActivation header. Several of these
			// share the OnlineSoftKeyReceivingLicence description.
			if (licenseInstallStepVm is ActivationTypeSelectorVm)
			{
				return new DefaultView
				{
					Header = Localization.Strings.Configurator.LicenseInstallWindow.OnlineKeyActivation,
					Description = Localization.Strings.Configurator.LicenseInstallWindow.OnlineKeyActivationConnecting
				};
			}

			if (licenseInstallStepVm is HaspKeyOnlineLicenseActivatorVm)
			{
				return new DefaultView
				{
					Header = Localization.Strings.Configurator.LicenseInstallWindow.OnlineKeyActivation,
					Description = Localization.Strings.Configurator.LicenseInstallWindow.OnlineSoftKeyActivating
				};
			}

			if (licenseInstallStepVm is HaspKeyOnlineUpgradeLicenseVm)
			{
				return new DefaultView
				{
					Header = Localization.Strings.Configurator.LicenseInstallWindow.OnlineKeyActivation,
					Description = Localization.Strings.Configurator.LicenseInstallWindow.OnlineSoftKeyReceivingLicence
				};
			}

			if (licenseInstallStepVm is HaspKeyOnlineLicenseReceiverVm)
			{
				return new DefaultView
				{
					Header = Localization.Strings.Configurator.LicenseInstallWindow.OnlineKeyActivation,
					Description = Localization.Strings.Configurator.LicenseInstallWindow.OnlineSoftKeyReceivingLicence
				};
			}

			if (licenseInstallStepVm is HaspKeyOfflineC2VGeneratorVm)
			{
				return new HaspKeyOfflineC2VGenerator
				{
					DataContext = licenseInstallStepVm
				};
			}

			if (licenseInstallStepVm is GuardantKeyOnlineLicenseReceiverVm)
			{
				return new DefaultView
				{
					Header = Localization.Strings.Configurator.LicenseInstallWindow.OnlineKeyActivation,
					Description = Localization.Strings.Configurator.LicenseInstallWindow.OnlineSoftKeyReceivingLicence
				};
			}

			if (licenseInstallStepVm is GuardantKeyOfflineLicenseReceiverVm)
			{
				return new GuardantKeyOfflineLicenseReceiver
				{
					DataContext = licenseInstallStepVm
				};
			}

			if (licenseInstallStepVm is HaspKeyOnlineInstallerVm)
			{
				return new DefaultView
				{
					Header = Localization.Strings.Configurator.LicenseInstallWindow.OnlineKeyActivation,
					Description = Localization.Strings.Configurator.LicenseInstallWindow.OnlineSoftKeyInstalling
				};
			}

			if (licenseInstallStepVm is GuardantKeyOnlineInstallerVm)
			{
				return new DefaultView
				{
					Header = Localization.Strings.Configurator.LicenseInstallWindow.OnlineKeyActivation,
					Description = Localization.Strings.Configurator.LicenseInstallWindow.OnlineUsbKeyInstalling
				};
			}

			// DisableShowLoadingIndicator marks a final screen with no spinner.
			if (licenseInstallStepVm is SuccessFinishedVm)
			{
				return new DefaultView
				{
					Header = Localization.Strings.Configurator.LicenseInstallWindow.InstallationSuccessFinished,
					Description = Localization.Strings.Configurator.LicenseInstallWindow.InstallationSuccessFinishedHint,
					DisableShowLoadingIndicator = true
				};
			}

			// The description text comes from the error object the view model carries, not from a
			// fixed string.
			var errorOccuredVm = licenseInstallStepVm as ErrorOccuredVm;
			if (errorOccuredVm != null)
			{
				return new DefaultView
				{
					Header = Localization.Strings.Configurator.LicenseInstallWindow.InstallationFailed,
					Description = errorOccuredVm.LicenseInstallError.GetLocalizedDescription(),
					DisableShowLoadingIndicator = true
				};
			}

			// A null argument matches none of the type checks and also ends here, because "as"
			// yields null.
			throw new ArgumentOutOfRangeException("licenseInstallStepVm");
		}
	}
}
