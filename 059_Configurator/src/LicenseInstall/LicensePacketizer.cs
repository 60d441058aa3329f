/*
 * Builds a zip request packet for license activation. It holds each C2V blob, named by the
 * activation code, plus entries for the key type, the current UI language and the server's
 * disabled modules as XML. Entries are added in that order and zipped in one call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Gardalor.ClientServer;
using Gardalor.ClientServer.LicenseInstall;
using Gardalor.Util;
using ZipItem = Gardalor.Util.ZipHelper.ZipItem;
using Configurator.LicenseInstall.Models;
using Localization;

namespace Configurator.LicenseInstall
{
	internal class LicensePacketizer
	{
		public static byte[] PacketizeC2Vs(IList<HaspKeyC2V> c2Vs, Guid activationCode, LicenseKeyTypes keyType, ServerLicensingDisabledFeatures licensingDisabledFeatures)
		{
			// The D format gives the hyphenated 36-character GUID, so the entry name is that GUID
			// followed by ".McKeyRequest".
			var activationString = String.Format("{0:D}.{1}", activationCode, "McKeyRequest");

			var zipItems = new List<ZipItem>();
			foreach (var haspKeyC2V in c2Vs)
			{
				var zipItem = CreateC2VItem(activationString, haspKeyC2V);
				zipItems.Add(zipItem);
			}

			var keyTypeZipItem = CreateKeyTypeItem(keyType);
			zipItems.Add(keyTypeZipItem);

			var languageZipItem = CreateLanguageItem(LocalizationManager.Instance.CurrentLanguage);
			zipItems.Add(languageZipItem);

			var serverDisabledModules = CreatePlatformDisabledModulesItem(licensingDisabledFeatures.ServerPlatformDisabledModules);
			zipItems.Add(serverDisabledModules);

			return ZipHelper.Zip(zipItems);
		}

		private static ZipItem CreateC2VItem(string activationString, HaspKeyC2V c2V)
		{
			// Host C2Vs use the bare activation name. Every other C2V type gets the "key_" prefix.
			var keyPrefix = c2V.C2VType == C2VType.Host ? "" : "key_";
			var fileName = keyPrefix + activationString;
			return new ZipItem(c2V.C2VBytes, fileName);
		}

		private static ZipItem CreateKeyTypeItem(LicenseKeyTypes keyType)
		{
			// The enum member name, for example its ToString text, is stored as UTF-8 bytes in the
			// "keyType" entry.
			var keyTypeString = keyType.ToString();
			var keyTypeBytes = Encoding.UTF8.GetBytes(keyTypeString);
			return new ZipItem(keyTypeBytes, "keyType");
		}

		private static ZipItem CreateLanguageItem(CultureInfo language)
		{
			// When no current language is set, the packet reports "ru-RU".
			var languageString = language != null ? language.Name : "ru-RU";
			var languageBytes = Encoding.UTF8.GetBytes(languageString);
			return new ZipItem(languageBytes, "language");
		}

		private static ZipItem CreatePlatformDisabledModulesItem(ServerPlatformDisabledModules serverPlatformDisabledModules)
		{
			using (var memoryStream = new MemoryStream())
			{
				// XmlSerializer writes the object with its default XML encoding straight into the
				// stream.
				var xmlSerializer = new XmlSerializer(typeof (ServerPlatformDisabledModules));
				xmlSerializer.Serialize(memoryStream, serverPlatformDisabledModules);
				var serverDisabledModulesBytes = memoryStream.ToArray();
				return new ZipItem(serverDisabledModulesBytes, "serverDisabledModules.xml");
			}
		}
	}
}
