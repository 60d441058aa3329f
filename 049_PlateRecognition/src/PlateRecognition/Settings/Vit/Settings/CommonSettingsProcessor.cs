/*
 * Loads a ChannelSettings object from an XML file and copies only selected dynamic and plate-size
 * values into the caller's settings. Each copied value is added to one log line. It returns false
 * without changes when the file is missing, and it logs and returns false when reading or parsing
 * throws.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using AutoVPRSPlugin;
using PlateRecognition.Common;

namespace PlateRecognition.Settings.Vit.Settings
{
	public static class CommonSettingsProcessor
	{
		/// <summary>
		/// Changes the passed object in place. The ref parameter is never reassigned.
		/// </summary>
		public static bool SetDynamicParamsFromFile(ref ChannelSettings settings, string filePath)
		{
			if (!File.Exists(filePath))
				return false;

			try
			{
				XmlSerializer formatter = new XmlSerializer(typeof(ChannelSettings));
				ChannelSettings netSettings;
				using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
				{
					// DTD processing is turned off and no resolver is set, so the file cannot pull
					// in external entities.
					using (XmlReader reader = XmlReader.Create(fs, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
					{
						netSettings = (ChannelSettings)formatter.Deserialize(reader);
					}
					fs.Close();
				}
					var appliedSettings = "Apply dynamic settings from ChannelSettings.xml: ";
					// Only -1 counts as "not set" for the three long values. Any other value,
					// including 0, overwrites the current one. For example, a file value of 0 sets
					// DynamicOutputTimeout to 0.
					if (netSettings.DynamicOutputTimeout != -1)
					{
						settings.DynamicOutputTimeout = netSettings.DynamicOutputTimeout;
						appliedSettings += "DynamicOutputTimeout: " + netSettings.DynamicOutputTimeout +
						                   "   ";
					}
					if (netSettings.DynamicDurationWithoutAccess != -1)
					{
						settings.DynamicDurationWithoutAccess = netSettings.DynamicDurationWithoutAccess;
						appliedSettings += "DynamicDurationWithoutAccess: " + netSettings.DynamicDurationWithoutAccess +
						                   "   ";
					}
					if (netSettings.DynamicComparableTimeMax != -1)
					{
						settings.DynamicComparableTimeMax = netSettings.DynamicComparableTimeMax;
						appliedSettings += "DynamicComparableTimeMax: " + netSettings.DynamicComparableTimeMax +
						                   "   ";
					}
					// Only true is applied, so the file can turn extra-angle analysis on but never
					// off.
					if (netSettings.PlateExtraAngleAnalise)
					{
						settings.PlateExtraAngleAnalise = netSettings.PlateExtraAngleAnalise;
						appliedSettings += "PlateExtraAngleAnalise: " + netSettings.PlateExtraAngleAnalise +
						                   "   ";
					}
					// This value and the five after it are applied only when greater than zero. A
					// zero or negative value leaves the current setting as it is.
					if (netSettings.PlateScaleFactorWidth > 0)
					{
						settings.PlateScaleFactorWidth = netSettings.PlateScaleFactorWidth;
						appliedSettings += "PlateScaleFactorWidth:" + netSettings.PlateScaleFactorWidth + "   ";
					}
					if (netSettings.PlateScaleFactorHeight > 0)
                    {
						settings.PlateScaleFactorHeight = netSettings.PlateScaleFactorHeight;
						appliedSettings += "PlateScaleFactorHeight:" + netSettings.PlateScaleFactorHeight + "   ";
                    }
					if (netSettings.PlatePixSizeMin > 0)
                    {
						settings.PlatePixSizeMin = netSettings.PlatePixSizeMin;
						appliedSettings += "PlatePixSizeMin:" + netSettings.PlatePixSizeMin + "   ";
                    }
					if (netSettings.PlatePixSizeMax > 0)
                    {
						settings.PlatePixSizeMax = netSettings.PlatePixSizeMax;
						appliedSettings += "PlatePixSizeMax:" + netSettings.PlatePixSizeMax + "   ";
                    }
					if (netSettings.ImageThreshold > 0)
					{
						settings.ImageThreshold = netSettings.ImageThreshold;
						appliedSettings += "ImageThreshold:" + netSettings.ImageThreshold + "   ";
					}
					if (netSettings.ShouldBelarusPlateBeTranslatedFromCyrillic > 0)
					{
						settings.ShouldBelarusPlateBeTranslatedFromCyrillic = netSettings.ShouldBelarusPlateBeTranslatedFromCyrillic;
						appliedSettings += "ShouldBelarusPlateBeTranslatedFromCyrillic:" + netSettings.ShouldBelarusPlateBeTranslatedFromCyrillic + "   ";
					}
					// These two are copied with no check, so a value that is missing or zero in
					// the file still replaces the current one.
					settings.DynamicOutputFrameCount = netSettings.DynamicOutputFrameCount;
					appliedSettings += "DynamicOutputFrameCount: " + netSettings.DynamicOutputFrameCount + "   ";

					settings.DynamicComparableSymbolsMin = netSettings.DynamicComparableSymbolsMin;
					appliedSettings += "DynamicComparableSymbolsMin: " + netSettings.DynamicComparableSymbolsMin +
					                   "   ";
					PlateRecognitionCommon.Logger.LogInfo(appliedSettings);
					return true;
			}
			catch (Exception e)
			{
				PlateRecognitionCommon.Logger.LogError("Failed to count ChannelSettings from the file " + filePath + "; " + e);
				return false;
			}
		}
	}
}
