/*
 * Reads the server edition out of an installer description file by deserializing the whole file,
 * through the injected file wrapper, as a CommonInstallerDescription XML document.
 */
using Gardalor.FileSystem;
using Gardalor.Server;
using Gardalor.ServerUpdate;
using System.IO;
using System.Xml.Serialization;

namespace Configurator.ServerUpdate
{
    internal class CommonInstallerDescriptionFileReader
    {
        private readonly IFileWrapper _fileWrapper;

        public CommonInstallerDescriptionFileReader(IFileWrapper fileWrapper)
        {
            _fileWrapper = fileWrapper;
        }

        public bool IsDescriptionFileExist
        {
            get { return _fileWrapper.IsExist; }
        }

        public ServerEditions GetServerEdition()
        {
            // A missing file throws FileNotFoundException with the full path as its message;
            // callers can test IsDescriptionFileExist first to avoid it.
            if (!_fileWrapper.IsExist)
            {
                throw new FileNotFoundException(_fileWrapper.FullPath);
            }

            // The stream is disposed when reading ends, whether deserialization succeeds or
            // throws.
            using (var fileStream = _fileWrapper.CreateStreamForRead())
            {
                var serializer = new XmlSerializer(typeof (CommonInstallerDescription));
                var descriptionFile = (CommonInstallerDescription) serializer.Deserialize(fileStream);

                return descriptionFile.ServerEdition;
            }
        }
    }
}
