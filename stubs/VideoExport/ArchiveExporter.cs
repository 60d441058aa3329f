// Stands in for the MP4 exporter of Gardalor.Gui.Exporting, which decodes archive frames and encodes
// and muxes them into an MP4 file with native codecs that can't be had here. The stand-in reads the
// frames of the requested interval through the archive editor and writes their data as they are, one
// after another, into the stream it returns; no frames give no stream.
using System;
using System.Collections.Generic;
using System.IO;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Gui.Exporting
{
    public partial class ArchiveExporter : IDisposable
    {
        private readonly ArchiveEditor _editor;

        public ArchiveExporter(FrameDecodingService frameDecodingService, ArchiveEditor editor, ITimeZoneSettingsProvider timeZoneSettingsProvider)
        {
            _editor = editor;
        }

        /// <summary>What the last export did.</summary>
        public string Result { get; private set; }

        public Stream Export(ArchiveRequest request, bool exportFromDevice, double fps, bool useTimestamps, bool needCloseSocket, bool sound)
        {
            List<RawFrameWrapper> frames = _editor.ReadFrames(request.ChannelId, request.Interval.TimeFrom, request.Interval.TimeTo, sound);
            Result = frames.Count + " frames exported";
            if (frames.Count == 0)
            {
                return null;
            }
            var output = new MemoryStream();
            foreach (RawFrameWrapper frame in frames)
            {
                output.Write(frame.Data, 0, frame.Data.Length);
            }
            output.Position = 0;
            return output;
        }

        public void Dispose()
        {
        }
    }
}
