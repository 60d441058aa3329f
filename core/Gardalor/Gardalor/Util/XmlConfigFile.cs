using System;
using System.IO;
using System.Xml.Serialization;

namespace Gardalor.Util
{
    /// <summary>
    /// Reads and writes a settings object as an XML file; a file that is missing or damaged reads as
    /// null (and is logged).
    /// </summary>
    public static class XmlConfigFile
    {
        public static T Read<T>(string path) where T : class
        {
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch (Exception exception)
            {
                LoggerFactory.LogException(exception, "Could not read " + path);
                return null;
            }
        }

        public static void Write<T>(T config, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (FileStream stream = File.Create(path))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, config);
            }
        }
    }
}
