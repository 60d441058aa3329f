using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Gardalor.Util
{
    /// <summary>Packs named byte blocks into one zip archive.</summary>
    public static class ZipHelper
    {
        public class ZipItem
        {
            public ZipItem(byte[] data, string name)
            {
                Data = data;
                Name = name;
            }

            public byte[] Data { get; private set; }

            public string Name { get; private set; }
        }

        public static byte[] Zip(IEnumerable<ZipItem> items)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var archive = new ZipArchive(memoryStream, ZipArchiveMode.Create, true))
                {
                    foreach (var item in items)
                    {
                        using (var entryStream = archive.CreateEntry(item.Name).Open())
                        {
                            entryStream.Write(item.Data, 0, item.Data.Length);
                        }
                    }
                }
                return memoryStream.ToArray();
            }
        }
    }
}
