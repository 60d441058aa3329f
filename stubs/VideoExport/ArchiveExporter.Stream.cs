// Stands in for the MP4 exporter of Gardalor.Gui.Exporting (see ArchiveExporter.cs): the export of an
// interval read through an export frames source, as a stream.
using System.IO;

namespace Gardalor.Gui.Exporting
{
    public partial class ArchiveExporter
    {
        public ArchiveExporter(FrameDecodingService frameDecodingService, ExportFramesSource framesSource, ITimeZoneSettingsProvider timeZoneSettingsProvider)
            : this(frameDecodingService, framesSource.Editor, timeZoneSettingsProvider)
        {
        }

        /// <summary>The export as a stream; no frames in the interval give an IOException.</summary>
        public Stream ExportToStream(ArchiveRequest request, bool exportFromDevice, double fps, bool useTimestamps, bool needCloseSocket, bool sound)
        {
            Stream stream = Export(request, exportFromDevice, fps, useTimestamps, needCloseSocket, sound);
            if (stream == null)
            {
                throw new IOException("No archive in the interval: " + Result);
            }
            return stream;
        }
    }
}
