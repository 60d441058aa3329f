using System.IO;
using System.Xml.Serialization;
using Gardalor.Server;

namespace Gardalor.ServerUpdate
{
    /// <summary>
    /// What an update package is for: the server type and the update's version. A package's name
    /// carries it as "{ServerType}-{Version}", which TryCreateFromString reads back.
    /// </summary>
    public class UpdatePackageMetadata
    {
        public ServerType ServerType { get; set; }

        public string Version { get; set; }

        public override string ToString()
        {
            return ServerType + "-" + Version;
        }

        /// <summary>Reads text written by ToString (a package file's name without "Update_" and extension, or with them).</summary>
        public static bool TryCreateFromString(string text, out UpdatePackageMetadata metadata)
        {
            metadata = null;
            text = text ?? string.Empty;
            if (text.StartsWith("Update_"))
            {
                text = text.Substring("Update_".Length);
            }
            var separator = text.LastIndexOf('-');
            if (separator <= 0 || !ServerType.TryParse(text.Substring(0, separator), out ServerType serverType))
            {
                return false;
            }
            metadata = new UpdatePackageMetadata { ServerType = serverType, Version = text.Substring(separator + 1) };
            return true;
        }

        public string ToXmlString()
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(UpdatePackageMetadata)).Serialize(writer, this);
                return writer.ToString();
            }
        }
    }
}
