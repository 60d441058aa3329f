/*
 * Gathers the localized texts used by the config storage code. Plain texts are static fields read
 * from the localization resources when the class is initialized. The methods build messages with
 * string.Format from the resource strings on each call.
 */
#nullable enable

namespace Configurator.ConfigStorage
{
	static class ConstantsText
	{
		/// <summary>
		/// These fields are assigned once by the static initializer and are not re-read later.
		/// </summary>
		public static string Text1 = Localization.Strings.Configurator.ConfigStorage.Text1;
		public static string Text2 = Localization.Strings.Configurator.ConfigStorage.Text2;
		public static string Text3 = Localization.Strings.Configurator.ConfigStorage.Text3;
		public static string Text4 = Localization.Strings.Configurator.ConfigStorage.Text4;
		public static string Text5 = Localization.Strings.Configurator.ConfigStorage.Text5;
		public static string Text6 = Localization.Strings.Configurator.ConfigStorage.Text6;
		public static string Text7 = Localization.Strings.Configurator.ConfigStorage.Text7;
		public static string Text8 = Localization.Strings.Configurator.ConfigStorage.Text8;

		public static string Text9(string serverName) => string.Format(Localization.Strings.Configurator.ConfigStorage.Text9, serverName);
		public static string Text10(string serverName) => string.Format(Localization.Strings.Configurator.ConfigStorage.Text10, serverName);
		/// <summary>
		/// Format argument order differs from parameter order, because changedPort is {0} and
		/// serverName is {1}; Text11("srv", 8080) formats 8080 into {0} and "srv" into {1}.
		/// </summary>
		public static string Text11(string serverName, int changedPort) => string.Format(Localization.Strings.Configurator.ConfigStorage.Text11, changedPort, serverName);
		/// <summary>
		/// As in Text11, newIp fills {0} and serverName fills {1}.
		/// </summary>
		public static string Text12(string serverName, string newIp) => string.Format(Localization.Strings.Configurator.ConfigStorage.Text12, newIp, serverName);
		public static string Text13(string addedServerName) => string.Format(Localization.Strings.Configurator.ConfigStorage.Text13, addedServerName);
		public static string Text14(string addedServerName) => string.Format(Localization.Strings.Configurator.ConfigStorage.Text14, addedServerName);
		/// <summary>
		/// Text15 is a field like Text1 to Text8, so it is captured once, not per call.
		/// </summary>
		public static string Text15 = Localization.Strings.Configurator.ConfigStorage.Text15;
	}
}
