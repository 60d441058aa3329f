/*
 * Turns a C2V string into UTF-8 bytes. The host variant first logs and throws when the input is
 * null or empty, lacks "AdminMode", or contains crc="0". The key variant converts without any
 * checks.
 */
using System;
using System.IO;
using System.Text;
using Gardalor;

namespace Configurator.LicenseInstall
{
	internal class C2VConverter
	{
		public static byte[] ValidateAndConvertHostC2V(string c2V)
		{
			if (String.IsNullOrEmpty(c2V))
			{
				const string message = "Received zero or empty c2v string.";
				LicenseInstallLogger.LogInfo(message);
				throw new GardalorException(message);
			}

			if (c2V.IndexOf("AdminMode", StringComparison.InvariantCulture) < 0
				|| c2V.IndexOf("crc=\"0\"", StringComparison.InvariantCulture) >= 0)
			{
				const string message = "Received invalid c2v string.";
				LicenseInstallLogger.LogInfo(message);
				throw new GardalorException(message);
			}

			using (var memoryStream = new MemoryStream())
			{
				// The writer is disposed before ToArray so its buffer is flushed. Encoding.UTF8
				// makes it write a byte order mark first, which GetBytes in the key variant does
				// not.
				using (var streamWriter = new StreamWriter(memoryStream, Encoding.UTF8))
					streamWriter.Write(c2V);

				return memoryStream.ToArray();
			}
		}

		public static byte[] ValidateAndConvertKeyC2V(string c2V)
		{
			return Encoding.UTF8.GetBytes(c2V);
		}
	}
}
