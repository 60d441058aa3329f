/*
 * Reads an XML metadata file through a file wrapper and returns the installer file names listed
 * for one server type. The constructor only stores the wrapper, and each call to
 * GetInstallerNamesForServerType opens, parses and closes the file again. Elements named
 * InstallerItems under the root are filtered by their InstallationType and Platform attributes,
 * and the text of each InstallerItem child inside a matching group is collected.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Gardalor.FileSystem;
using Gardalor.Server;

namespace Configurator.ServerUpdate
{
    internal class CommonInstallerMetadataFileReader
    {
        private readonly IFileWrapper _fileWrapper;

        public CommonInstallerMetadataFileReader(IFileWrapper fileWrapper)
        {
            _fileWrapper = fileWrapper;
        }

        public IList<string> GetInstallerNamesForServerType(ServerType serverType)
        {
            // A missing file is reported before any stream is opened, so callers get
            // FileNotFoundException rather than an error from the wrapper.
            if (!_fileWrapper.IsExist)
                throw new FileNotFoundException();

            using (Stream fileStream = _fileWrapper.CreateStreamForRead())
            {
                XDocument xml = XDocument.Load(fileStream);
                if (xml.Root == null)
                    throw new System.Xml.XmlException("Incorrect xml data. Root element not found");

                List<string> result = new List<string>();
                foreach (var installersXmlElement in xml.Root.Elements("InstallerItems"))
                {
                    // Both attributes must match the enum ToString() text exactly and
                    // case-sensitively; a group without either attribute yields null here and is
                    // skipped. Several matching groups are all merged into one list.
                    if (installersXmlElement.Attribute("InstallationType")?.Value == serverType.InstallationType.ToString()
                        && installersXmlElement.Attribute("Platform")?.Value == serverType.Platform.ToString())
                    {
                        foreach (var xmlElement in installersXmlElement.Elements("InstallerItem"))
                        {
                            // With a single argument Path.Combine adds no separator, so the
                            // element text is kept as the relative file name.
                            string binFileName = Path.Combine(xmlElement.Value);
                            result.Add(binFileName);
                        }
                    }
                }

                // No matching group gives an empty list, not an error.
                return result;
            }
        }
    }
}
