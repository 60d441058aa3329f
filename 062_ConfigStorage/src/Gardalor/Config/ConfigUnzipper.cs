using System.IO;
using System.IO.Compression;
using System.Text;

namespace Gardalor.Config
{
    /// <summary>The config as the storage hands it to servers: its stored form, gzip-compressed.</summary>
    public static class ConfigUnzipper
    {
        public static byte[] GetZippedConfig(CommonConfig config)
        {
            byte[] data = Encoding.UTF8.GetBytes(ConfigDeserializer.Serialize(config));
            using (var memoryStream = new MemoryStream())
            {
                using (var gzipStream = new GZipStream(memoryStream, CompressionMode.Compress))
                {
                    gzipStream.Write(data, 0, data.Length);
                }
                return memoryStream.ToArray();
            }
        }

        public static CommonConfig GetUnzippedConfig(byte[] zippedConfig)
        {
            using (var memoryStream = new MemoryStream(zippedConfig))
            using (var gzipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
            {
                return ConfigDeserializer.DeserializeFromStream<CommonConfig>(gzipStream);
            }
        }
    }
}
