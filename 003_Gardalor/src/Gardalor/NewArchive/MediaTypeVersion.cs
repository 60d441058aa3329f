using System.Globalization;

namespace Gardalor.NewArchive
{
    /// <summary>A media type and its format version; the media folder is named "type" (version 0) or "type.version".</summary>
    public class MediaTypeVersion
    {
        public MediaTypeVersion(MediaTypes mediaType, int version)
        {
            MediaType = mediaType;
            Version = version;
        }

        public MediaTypes MediaType { get; }

        public int Version { get; }

        public string MediaDataSetDescription
        {
            get
            {
                string type = ((int)MediaType).ToString(CultureInfo.InvariantCulture);
                return Version == 0 ? type : type + "." + Version.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
