/*
 * Maps update package metadata to and from files: the metadata is parsed from a package's file
 * name, and it is written as XML under a name built from its string form.
 */
using Gardalor.FileSystem;
using Gardalor.ServerUpdate;
using System.IO;

namespace Configurator.ServerUpdate
{
    internal static class UpdatePackageMetadataFile
    {
        public static string GetMetaDataFileName(UpdatePackageMetadata updatePackageMetadata)
        {
            // The metadata's ToString output forms the middle part of the name.
            return string.Format("Update_{0}.xml", updatePackageMetadata);
        }

        public static UpdatePackageMetadata GetPackageMetadataOrNull(IFileWrapper packageFile)
        {
            if (!packageFile.IsExist)
            {
                throw new FileNotFoundException(packageFile.FullPath);
            }

            UpdatePackageMetadata metadata;
            // Only the file name without its extension is parsed; a name that TryCreateFromString
            // rejects gives null, while a missing file throws instead.
            if (!UpdatePackageMetadata.TryCreateFromString(Path.GetFileNameWithoutExtension(packageFile.Name), out metadata))
            {
                return null;
            }

            return metadata;
        }

        public static IFileWrapper CreatePackageMetadataFile(
            IDirectoryWrapper resultDirectory,
            UpdatePackageMetadata updatePackageMetadata)
        {
            var metadataFileName = GetMetaDataFileName(updatePackageMetadata);
            var content = updatePackageMetadata.ToXmlString();

            return resultDirectory.CreateFile(metadataFileName, content);
        }
    }
}
