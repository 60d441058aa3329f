/*
 * Reads recognition settings for one channel from an XML configuration file and copies them onto
 * an existing channel settings object. It locates the channel's VideoChannel element by the GUID
 * in its ChannelName value, then reads each setting by XPath under that element's Id. Any setting
 * that is absent from the file leaves the current value untouched. Enabled countries and their
 * positively weighted stencils replace the checked-country map.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml;
using PlateRecognition.Common.Settings.AutoMarshal;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
    internal class SettingsHelper
    {
        private readonly Guid _channelId;

        public SettingsHelper(Guid channelId)
        {
            _channelId = channelId;
        }

        /// <summary>
        /// Changes nothing when no VideoChannel matches this channel's GUID. In that case even the
        /// country list keeps its current contents.
        /// </summary>
        public void UpdateChannelSettingsFromFile(AutoMarshalChannelSettings channelSettings, string path)
        {
            var doc = new XmlDocument();
            // With no resolver, the document does not load external resources that the file
            // references.
            doc.XmlResolver = null;
            doc.Load(path);

            var channelNode = GetChannelNode(doc, _channelId);
            if (channelNode == null) return;

            UpdateCountries(doc, channelSettings);

            string channelInnerId = channelNode.Attributes?["Id"]?.Value;

            // intVal is reused across reads. Each value is applied only when its Parse call
            // returns true, so a stale value is never written.
            int intVal = 0;

            bool ret = ParseIntSettingValue(doc, channelInnerId, "ProcessUnit/DecisionMaking/MinDecisionFrames", ref intVal);
            if (ret) channelSettings.MinDecisionFrames = intVal;

            ret = ParseIntSettingValue(doc, channelInnerId, "ProcessUnit/Composite/MaxAllowedUnrecognizedChars", ref intVal);
            if (ret) channelSettings.UnrecognizedSymbolsMaxCount = intVal;

            string strVal = GetSettingValue(doc, channelInnerId, "ProcessUnit/DecisionKeepTimeout");
            if (strVal != null)
            {
                // A result of zero is treated as "not set", so a zero timeout in the file leaves
                // SupressIdenticalDecisionTimeS unchanged.
                var ts = ParseTimeSpanSettingValue(strVal);
                if (ts != TimeSpan.Zero)
                {
                    channelSettings.SupressIdenticalDecisionTimeS = (int)ts.TotalSeconds;
                }
            }

            strVal = GetSettingValue(doc, channelInnerId, "ProcessUnit/BlockByPrevDecisionMode");
            if (strVal != null)
            {
                if (strVal == "Last")
                {
                    channelSettings.IsSupressIdenticalDecisionOfLastPlate = true;
                    channelSettings.IsSupressIdenticalDecisionOfFirstPlate = false;
                }
                if (strVal == "First")
                {
                    channelSettings.IsSupressIdenticalDecisionOfLastPlate = false;
                    channelSettings.IsSupressIdenticalDecisionOfFirstPlate = true;
                }
            }

            // Rect.Empty signals a missing or malformed region, and in that case the existing
            // recognition area is kept.
            var rectVal = GetRoiSettingValue(doc, channelInnerId, "ProcessUnit/Convenient/Roi");
            if (rectVal != Rect.Empty)
            {
                channelSettings.RecognitionArea = rectVal;
            }

            float floatVal = 0.0f;
            float floatVal2 = 0.0f;
            // Both Width and Height must be present for the size to be applied. Because of &&,
            // Height is not read when Width is missing.
            ret = (ParseFloatSettingValue(doc, channelInnerId, "ProcessUnit/Convenient/RealPlateSize1", ref floatVal, "Width") &&
                   ParseFloatSettingValue(doc, channelInnerId, "ProcessUnit/Convenient/RealPlateSize1", ref floatVal2, "Height"));
            if (ret) channelSettings.MinPlateSize = new Size(floatVal, floatVal2);

            ret = (ParseFloatSettingValue(doc, channelInnerId, "ProcessUnit/Convenient/RealPlateSize2", ref floatVal, "Width") &&
                   ParseFloatSettingValue(doc, channelInnerId, "ProcessUnit/Convenient/RealPlateSize2", ref floatVal2, "Height"));
            if (ret) channelSettings.MaxPlateSize = new Size(floatVal, floatVal2);

            strVal = GetSettingValue(doc, channelInnerId, "ProcessUnit/DecisionMaking/MakeUnrecogDecisionByMotion");
            if (strVal != null)
            {
                // Comparison is case-insensitive, so "True" counts as true; any other text gives
                // false.
                channelSettings.MakeUnrecogDecisionByMotion = strVal.ToLower() == "true";
            }

            int intVal2 = 0;
            ret = ParseIntSettingValue(doc, channelInnerId, "ProcessUnit/DecisionMaking/MinUnrecogDecisionFrames", ref intVal2);
            if (ret) channelSettings.MinUnrecogDecisionFrames = intVal2;
        }

        /// <summary>
        /// Rebuilds CheckedCountries from the Model elements. Only models whose IsEnabled Value is
        /// "true" (any case) contribute, and a country gets an entry only if at least one of its
        /// stencils has a positive weight.
        /// </summary>
        private void UpdateCountries(XmlDocument doc, AutoMarshalChannelSettings channelSettings)
        {
            var countryIds = new List<string>();

            var modelNodes = doc.SelectNodes("/Kernel/Models/Model");
            if (modelNodes == null) return;

            channelSettings.CheckedCountries.Clear();

            foreach(XmlNode modelNode in modelNodes)
            {
                countryIds.Add(modelNode.Attributes?.GetNamedItem("Id")?.Value);
            }

            foreach(string countryId in countryIds)
            {
                string isEnabled = doc.SelectSingleNode($"/Kernel/Models/Model[@Id='{countryId}']/IsEnabled")?.Attributes?.GetNamedItem("Value")?.Value?.ToLower();
                if (isEnabled == "true")
                {
                    var stencilSelectNode = doc.SelectSingleNode($"/Kernel/Models/Model[@Id='{countryId}']/Stencils");
                    if (stencilSelectNode != null)
                    {
                        foreach(XmlNode stencil in stencilSelectNode.ChildNodes)
                        {
                            string stencilId = stencil?.Attributes?.GetNamedItem("Id")?.Value;
                            string stringValue = stencil?.Attributes?.GetNamedItem("Weight")?.Value;
                            float weight = 0.0f;
                            try
                            {
                                weight = Convert.ToSingle(stringValue, CultureInfo.InvariantCulture);
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            if (weight > 0.0f)
                            {
                                if (!channelSettings.CheckedCountries.ContainsKey(countryId))
                                {
                                    channelSettings.CheckedCountries.Add(countryId, new List<string>());
                                }
                                channelSettings.CheckedCountries[countryId].Add(stencilId);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expects exactly four corner points and builds the rectangle from opposite corners 0 and
        /// 2. For example, (0.1,0.2),(0.9,0.2),(0.9,0.8),(0.1,0.8) gives X 0.1, Y 0.2, width 0.8
        /// and height 0.6. Any other point count returns Rect.Empty.
        /// </summary>
        private static Rect GetRoiSettingValue(XmlDocument doc, string channelInnerId, string settingPath)
        {
            var roiSelectNode = doc.SelectSingleNode($"/Kernel/VideoChannels/VideoChannel[@Id='{channelInnerId}']/{settingPath}");
            if (roiSelectNode == null)
                return Rect.Empty;

            var points = new List<Point>();
            foreach (XmlNode pointNode in roiSelectNode.ChildNodes)
            {
                string xString = pointNode.Attributes?["X"].Value;
                string yString = pointNode.Attributes?["Y"].Value;
                float x = Convert.ToSingle(xString, CultureInfo.InvariantCulture);
                float y = Convert.ToSingle(yString, CultureInfo.InvariantCulture);
                points.Add(new Point(x, y));
            }
            if (points.Count != 4)
                return Rect.Empty;

            return new Rect(points[0], points[2]);
        }

        /// <summary>
        /// Reads only the first run of digits as seconds. For example, "45s" and "PT45S" both give
        /// 45 seconds. A value with no digits gives TimeSpan.Zero.
        /// </summary>
        private static TimeSpan ParseTimeSpanSettingValue(string value)
        {
            Regex digits = new Regex(@"\d+", RegexOptions.IgnoreCase);
            var matches = digits.Matches(value);
            if (matches.Count > 0)
            {
                return TimeSpan.FromSeconds(Convert.ToInt32(matches[0].Value));
            }
            return TimeSpan.Zero;
        }

        /// <summary>
        /// Returns false and leaves val unchanged when the attribute is absent. An attribute with
        /// non-numeric text throws from Convert.ToInt32 instead.
        /// </summary>
        private static bool ParseIntSettingValue(XmlDocument doc, string channelInnerId, string settingPath, ref int val, string attrName = "Value")
        {
            string strVal = GetSettingValue(doc, channelInnerId, settingPath, attrName);
            if (strVal != null)
            {
                val = Convert.ToInt32(strVal);
                return true;
            }
            return false;
        }

        private static bool ParseFloatSettingValue(XmlDocument doc, string channelInnerId, string settingPath, ref float val, string attrName = "Value")
        {
            string strVal = GetSettingValue(doc, channelInnerId, settingPath, attrName);
            if (strVal != null)
            {
                val = Convert.ToSingle(strVal, CultureInfo.InvariantCulture);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every setting path is relative to the VideoChannel whose Id attribute equals
        /// channelInnerId. Null is returned when the node or the attribute is missing.
        /// </summary>
        private static string GetSettingValue(XmlDocument doc, string channelInnerId, string settingPath, string attrName = "Value")
        {
            return doc.SelectSingleNode($"/Kernel/VideoChannels/VideoChannel[@Id='{channelInnerId}']/{settingPath}")?.Attributes?[attrName]?.Value;
        }

        /// <summary>
        /// Matches on the part of each ChannelName Value after the first underscore, parsed as a
        /// GUID. An exception from any channel, such as a name with no underscore or an invalid
        /// GUID, ends the whole search with null.
        /// </summary>
        private static XmlNode GetChannelNode(XmlDocument doc, Guid channelId)
        {
            XmlElement root = doc.DocumentElement;
            try
            {
                var nodes = root.GetElementsByTagName("VideoChannel");
                foreach (XmlNode channelNode in nodes)
                {
                    foreach (XmlNode childNode in channelNode.ChildNodes)
                    {
                        if (childNode.Name == "ChannelName")
                        {
                            var innerId = childNode.Attributes?.GetNamedItem("Value")?.Value;
                            if (new Guid(innerId.Split('_')[1]) == channelId)
                            {
                                return channelNode;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }
    }
}
