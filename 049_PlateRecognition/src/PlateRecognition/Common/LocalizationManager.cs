/*
 * Global mutable holder for one ILocalizationManager; it stays null until assigned.
 */
using Localization;

namespace PlateRecognition.Common
{
	public static class LocalizationManager
	{
		public static ILocalizationManager LocManager;
	}
}
