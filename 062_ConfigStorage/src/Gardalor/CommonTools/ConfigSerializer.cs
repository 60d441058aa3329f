using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Gardalor.CommonTools
{
    /// <summary>
    /// Writes an exported config in the form the request asked for: JSON when its content type names
    /// JSON, else XML (UTF-8).
    /// </summary>
    public abstract class ConfigSerializer
    {
        public static ConfigSerializer Create(TimeZoneInfo clientTimeZone, string contentType, bool indent)
        {
            if (contentType != null && contentType.IndexOf("json", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return new JsonConfigSerializer(clientTimeZone, indent);
            }
            return new XmlConfigSerializer(indent);
        }

        public abstract string SerializeToString(object config);

        public abstract string GetHttpContentType();

        private class XmlConfigSerializer : ConfigSerializer
        {
            private readonly bool _indent;

            public XmlConfigSerializer(bool indent)
            {
                _indent = indent;
            }

            public override string SerializeToString(object config)
            {
                using (var output = new MemoryStream())
                {
                    using (var writer = XmlWriter.Create(output, new XmlWriterSettings { Indent = _indent, Encoding = new UTF8Encoding(false) }))
                    {
                        new XmlSerializer(config.GetType()).Serialize(writer, config);
                    }
                    return Encoding.UTF8.GetString(output.ToArray());
                }
            }

            public override string GetHttpContentType()
            {
                return "text/xml; charset=utf-8";
            }
        }

        private class JsonConfigSerializer : ConfigSerializer
        {
            private readonly JsonSerializerSettings _settings;

            public JsonConfigSerializer(TimeZoneInfo clientTimeZone, bool indent)
            {
                _settings = new JsonSerializerSettings { Formatting = indent ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None };
            }

            public override string SerializeToString(object config)
            {
                return JsonConvert.SerializeObject(config, _settings);
            }

            public override string GetHttpContentType()
            {
                return "application/json; charset=utf-8";
            }
        }
    }
}
